/*
 * Plays the transition frames once on this object's UITexture, one per timeScale seconds starting
 * from minItem, then deactivates the object on the next frame.
 */
using UnityEngine;

public class SelectInterfaceStart : MonoBehaviour 
{
	public float timeScale=0.05f;
	public int maxItem=30;
	bool canPlay=true;
	public Texture2D[] IconPhone;
	float StartTime;
	public int minItem;
	UITexture uiTexture;
	
	void Start () {
		IconPhone = new Texture2D[maxItem];
		uiTexture = GetComponent<UITexture>();
		StartTime = Time.time;
		for(int i=minItem;i<maxItem;i++){
			IconPhone[i] = Resources.Load("Transitions/Transitions_"+i) as Texture2D;
		}
	}
	
	void Update () 
	{
		if(canPlay){
			RepeatAnimation();
		}
		else{
			this.gameObject.SetActive(false);
		}
	}
	
	void RepeatAnimation(){
		if(Time.time>=StartTime){
			StartTime+=timeScale;  
			uiTexture.mainTexture = IconPhone[minItem];
			minItem++;
			if(minItem>=maxItem){
				minItem = 0;
				// Clearing canPlay after the last frame makes Update hide the object instead of
				// looping.
				canPlay = false;
			}
		}
	}
}
