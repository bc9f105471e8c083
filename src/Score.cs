/*
 * Counts the in-game score up by one each second while isRun is 1, copies it into
 * GameState.ageScore and draws it as five digit sprites. When monBlood drops to 0, it sets isRun
 * to 0, which stops the count, and shows endScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Score : MonoBehaviour 
{
	public static int score;
	int scorNum;
	int targetScore;
	int plusScore;
	bool addScore;
	public List<UISprite> num;
	public GameObject endScene;
	public MonPlanetUpgrade  monPlanetUpgrafe;
	int isRun;
	
	void Start () 
	{
		score = 0;
		scorNum = score;
		CalculateScore();
		isRun = 1;
		addScore = true;
		// Digits showing 0 start hidden; Update turns each one back on once it shows another
		// digit.
		for(int i=0;i<num.Count;i++){
			if(num[i].spriteName=="0"){
				num[i].enabled = false;	
			}
		}
		StartCoroutine(AddScore());
	}

	void Update () 
	{

			for(int i=0;i<num.Count;i++){
				if(num[i].spriteName!="0"){
					num[i].enabled = true;	
				}
			}
			if(GameState.monBlood<=0){
			GameState.ageScore = score;
				endScene.SetActive(true);
				isRun = 0;	
			}
		
		

	}
	void CalculateScore () {
		scorNum = score; 
		for (int i = 0; i < 5; i++) {
			targetScore = scorNum%10;
			scorNum/=10;
			num[i].spriteName = targetScore.ToString();
		}
	}
	public IEnumerator AddScore () {
		while(addScore) {
			score += 1*isRun;
			GameState.ageScore = score;
			CalculateScore();
			yield return new WaitForSeconds(1f);
		}
		yield return null;
	}
	
}
