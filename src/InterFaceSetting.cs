/*
 * Scales a GUITexture's pixel inset once from a 1024×768 reference layout to the current screen.
 */
using UnityEngine;

public class InterFaceSetting : MonoBehaviour {
	public Texture2D sprite;
	public GUITexture spriteRenderer;
	public Vector2 oriScale = new Vector2(1024f,768f);
	
	private Vector2 size = new Vector2();
	// Use this for initialization
	void Start () {
		
		// Per-axis ratio, so the inset stretches unevenly when the aspect differs. For example,
		// 2048×768 doubles only x and width.
		size.x = Screen.width / oriScale.x;
		size.y = Screen.height / oriScale.y;
		
		spriteRenderer.guiTexture.pixelInset = new Rect(
			spriteRenderer.guiTexture.pixelInset.x * size.x,
			spriteRenderer.guiTexture.pixelInset.y * size.y,
			spriteRenderer.guiTexture.pixelInset.width * size.x,
			spriteRenderer.guiTexture.pixelInset.height * size.y
			);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
