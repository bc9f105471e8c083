/*
 * Loads the scene named in Global asynchronously and holds it back until loading is nearly done.
 * It then activates it on a tap or after a one-second Invoke delay.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	private AsyncOperation async;
	//ロード完了を検知
	public static bool loadingDown = false;
	
	
	int progress;
	bool changeScene;
		
	void Start() {
		changeScene = false;
		loadingDown = false;
		StartCoroutine(loadScene());
	}



	IEnumerator loadScene() {
		async = Application.LoadLevelAsync(Global.GetInstance().loadName);
		async.allowSceneActivation = false;
		yield return async;
	}
	
	void Update() {
		// While allowSceneActivation is false, Unity stops progress at 0.9 and isDone stays false,
		// so the progress test is what detects completion.
		if(async.isDone == true || async.progress >= 0.9f){
			loadingDown = true;

		}
		if(loadingDown==true){
			Invoke("GoNextScene",1);

			//画面がタップされたら次のシーンを有効にする
			if (Input.GetMouseButton(0)){
				async.allowSceneActivation =true;

			}
			
		}
		
	}
	void GoNextScene(){
		async.allowSceneActivation = true;

	}
}
