/*
 * Preloads FirstScene with activation held back. When SelectScene.ChangeScene is set, plays the
 * transition frames one per timeScale seconds, then lets FirstScene activate.
 */
using UnityEngine;
using System.Collections;

public class ChangeSceneSelectToFirst : MonoBehaviour 
{
	public float timeScale=0.05f;
	public int maxItem=30;
	bool canPlay=true;
	public Texture2D[] IconPhone;
	float StartTime;
	public int minItem;
	UITexture uiTexture;
	AsyncOperation async;
	bool changeScene;

	void Start () 
	{
		changeScene = false;
		StartCoroutine(loadScene());
		IconPhone = new Texture2D[maxItem];
		uiTexture = GetComponent<UITexture>();
		for(int i=minItem;i<maxItem;i++){
			IconPhone[i] = Resources.Load("Transitions/Transitions_"+i) as Texture2D;
		}
	}
	
	void Update () 
	{
		if(SelectScene.ChangeScene){
			// canPlay lets StartTime take the current time only on the first triggered frame;
			// later frames step it by timeScale.
			if(canPlay){
				StartTime = Time.time;
				canPlay = false;
			}
			RunAnimation();
		}
		
	}
	
	IEnumerator loadScene() {
		async = Application.LoadLevelAsync("FirstScene");
		async.allowSceneActivation = false;
		yield return async;
	}
	void RunAnimation(){
		if(Time.time>=StartTime){
			StartTime+=timeScale;  
			uiTexture.mainTexture = IconPhone[minItem];
			minItem++;
			// After the last frame, minItem returns to 0 and the flag is cleared, so the animation
			// stops and the scene switches.
			if(minItem>=maxItem){
				minItem = 0;
				SelectScene.ChangeScene=false;
				async.allowSceneActivation = true;
			}
		}
	}
}
