using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(ChangeScreen());

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	System.Collections.IEnumerator ChangeScreen() {

		// Waits 5.5 seconds of scaled time, then loads build index 1, so the next scene must sit
		// second in the build list.
		yield return new WaitForSeconds(5.5f);
		Application.LoadLevel(1);

	}

}
