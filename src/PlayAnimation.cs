/*
 * Plays a numbered sprite sequence on this object's UISprite: frame i shows spriteName followed by
 * i for timeScale seconds, so spriteName "Hit" with spriteNum 3 shows Hit0, Hit1, Hit2. Enabling
 * the component restarts it and clears b_playDone, which turns true after the last frame unless
 * loop is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PlayAnimation: MonoBehaviour {

	public int spriteNum;
	public string spriteName;
	public bool loop = false;
	public bool b_playDone = false;

	private UISprite uiSprite;
	public float timeScale = 0.05f;
	// Use this for initialization
	void OnEnable () {
		b_playDone = false;
		uiSprite = gameObject.GetComponent<UISprite>();
		StartCoroutine(PlayA());
		//動画流すだけだからAnimator使わない
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator PlayA(){
		for(int i = 0; i < spriteNum; ){
			uiSprite.spriteName = spriteName + i;
			yield return new WaitForSeconds(timeScale);
			i ++;
			if(loop){
				if(i >= spriteNum) i = 0;
			}else{
				// Without loop, each frame also waits one extra rendered frame.
				yield return null;
			}
		}
		b_playDone = true;
		yield return null;

	}
	/// <summary>
	/// Starts another pass without clearing b_playDone.
	/// </summary>
	public void Repeat(){
		StartCoroutine(PlayA());
	}
}
