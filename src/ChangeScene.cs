/*
 * While in StartTest, starts loading SelectScene in the background with activation held back. Once
 * BtnStart.ChangeScene is set, plays the transition frames from minItem to maxItem, one per
 * timeScale seconds, then clears the flag and lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;

public class ChangeScene : MonoBehaviour 
{
	public float timeScale=0.05f;
	public int maxItem=30;
	bool canPlay=true;
	public Texture2D[] IconPhone;
	float StartTime;
	public int minItem;
	UITexture uiTexture;
	AsyncOperation async;

	void Start () 
	{
		StartCoroutine(loadScene());
		IconPhone = new Texture2D[maxItem];
		uiTexture = GetComponent<UITexture>();
		for(int i=minItem;i<maxItem;i++){
			IconPhone[i] = Resources.Load("Transitions/Transitions_"+i) as Texture2D;
		}
	}
	
	void Update () 
	{
		if(BtnStart.ChangeScene){
			if(canPlay){
				StartTime = Time.time;
				canPlay = false;
			}
			RunAnimation();
		}
	}
	IEnumerator loadScene() {
		if(Application.loadedLevelName=="StartTest"){
			async = Application.LoadLevelAsync("SelectScene");
		}
		// Holding activation keeps the new scene out until the last transition frame has been
		// shown.
		async.allowSceneActivation = false;
		yield return async;
	}
	void RunAnimation(){
		if(Time.time>=StartTime){
			StartTime+=timeScale;  
			uiTexture.mainTexture = IconPhone[minItem];
			minItem++;
			if(minItem>=maxItem){
				minItem = 0;
				BtnStart.ChangeScene=false;
				async.allowSceneActivation = true;
			}
		}
	}
}
