using UnityEngine;

public class OnPress : MonoBehaviour {
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Holding the button on any frame sets loadName to TestScene_4 and loads LoadingScene.
		if(Input.GetMouseButton(0)){
			Global.GetInstance().loadName = "TestScene_4";
			Application.LoadLevel("LoadingScene");
		}
	}
}
