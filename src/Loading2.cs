/*
 * Loops the loading frames from Resources on uiTexture, advancing one frame per timeScale seconds.
 */
using UnityEngine;
using System.Collections;

public class Loading2 : MonoBehaviour 
{
	public Texture2D[] IconPhone;
	int textureNum;
	float t;
	float StartTime;	
	public UITexture uiTexture;
	public int spriteNum;
	public string spriteName;
	public float timeScale=1f;
	public int maxItem=54;

	
	void Start ()
	{
		textureNum = 0;
		IconPhone = new Texture2D[spriteNum];
		for(int i=0;i<spriteNum;i++){
			IconPhone[i] = Resources.Load("Loading1280X800/Loading_000"+i) as Texture2D;
		}
	}
	
	void Update ()
	{
		RunAnimation();
	}
	void RunAnimation(){
		// The while catches up on every step missed since StartTime, which begins at 0, so the
		// first frames can skip several images.
		while(Time.time>=StartTime){
			StartTime+=timeScale;  
			textureNum++;
			// Stepping past the last frame throws an out-of-range exception, and the catch
			// restarts at frame 0.
			try{
				uiTexture.mainTexture = IconPhone[textureNum];
			}
			catch { 
				textureNum=0;
				uiTexture.mainTexture = IconPhone[textureNum];
			}
		}
	}
	
	IEnumerator PlayAnimation(){
		
		for(int i=0;i<spriteNum;){
			
			yield return new WaitForSeconds(0.05f);
			uiTexture.mainTexture = IconPhone[i];
			i++;
			if(i>=spriteNum){
				i = 0;
			}
			
		}
		
	}
	
}
