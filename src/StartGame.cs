/*
 * Start button: a press on its own collider shows startGame[1], and the next release anywhere
 * restores startGame[0] and loads TestScene_3, so startGame needs at least two entries.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	public SpriteRenderer _spriteRender;
	public Sprite[] startGame;
	private bool changeSce;

	void Start () {

	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			
			Collider2D touchedCollider2D = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition),1<<LayerMask.NameToLayer("Default"));

			if(touchedCollider2D == collider2D ){
				_spriteRender.sprite = startGame[1];
				changeSce = true;
			}
		}
		if(Input.GetMouseButtonUp(0) && changeSce){
			_spriteRender.sprite = startGame[0];
			Application.LoadLevel("TestScene_3");
		}
	}
}
