/*
 * Cycles the background frames on this object's UITexture, one per timeScale seconds, and holds
 * the current frame while BtnStart.ChangeScene is set.
 */
using UnityEngine;

public class PlayBGEffectGame : MonoBehaviour 
{
	public float timeScale=1f;
	public int maxItem=30;
	public Texture2D[] IconPhone;
	float StartTime;
	public int minItem;
	UITexture uiTexture;
	
	void Start () 
	{
		IconPhone = new Texture2D[maxItem];
		uiTexture = GetComponent<UITexture>();
		StartTime = Time.time;
		// Every frame is loaded, since the loop wraps to 0 whatever minItem starts at.
		for(int i=0;i<maxItem;i++){
			IconPhone[i] = Resources.Load("Background/Background_000"+i) as Texture2D;
		}
	}
	
	void Update () 
	{
		if(!BtnStart.ChangeScene){
			RepeatAnimation();
		}
	}
	void RepeatAnimation(){
		// At most one image changes per Update, even when several steps were missed.
		if(Time.time>=StartTime){
			StartTime+=timeScale;  
			uiTexture.mainTexture = IconPhone[minItem];
			minItem++;
			if(minItem>=maxItem){
				minItem = 0;
			}
		}
	}
}
