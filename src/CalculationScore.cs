/*
 * Shows the final score counting up next to the stored best score, each drawn as five digit
 * sprites. AddScore raises the shown score by one every 0.05 seconds up to endScore and then sets
 * scoreDown; once monBlood is 0, a click jumps straight to endScore. When endScore beats the best
 * score, Update saves it to PlayerPrefs and redraws the best row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CalculationScore : MonoBehaviour 
{
	int score;
	int scorNum;
	int targetScore;
	int plusScore;
	bool addScore;
	public static int endScore; 
	int bestScore;
	public List<UISprite> num_IA;
	public List<UISprite> num_SP;	
	public  static bool scoreDown;
	int isRun;
	
	void Start () 
	{
		if(!PlayerPrefs.HasKey("BestScore")){ //BestScore不存在
			PlayerPrefs.SetInt("BestScore",0);	
		}
		bestScore = PlayerPrefs.GetInt("BestScore");
		
		
		
		scoreDown = false;
		// Each killed boss adds 30: ageScore 120 with 2 bosses gives 180.
		score = GameState.ageScore+ GameState.killBoss*30;
		endScore  = GameState.ageScore + GameState.killBoss*30;
		scorNum = score; 		
		StartCoroutine (CalculateIA ());
		isRun = 1;
		addScore = false;
		StartCoroutine(AddScore());
		
	}


	void Update () 
	{
		if(GameState.monBlood==0){
			GameState.endGame = true;
			isRun = 0;	
			if(Input.GetMouseButtonDown(0)){
				score = endScore;
					CalculateScore();
			}
		}
		
		if(endScore>bestScore){
			bestScore = endScore;
			PlayerPrefs.SetInt("BestScore", bestScore);
			PlayerPrefs.Save();
			StartCoroutine (CalculateIA ());
		}
	}
	IEnumerator CalculateIA () {
		scorNum = bestScore;
		// Lowest digit first: 180 fills slots 0 to 4 with W0, W8, W1, W0, W0.
		for (int i = 0; i < 5; i++) {
			targetScore = scorNum%10;
			scorNum/=10;
			num_IA[i].spriteName = "W"+ targetScore.ToString();

		}
		yield return null;
	}
	void CalculateScore () {
		scorNum = score; 
		for (int i = 0; i < 5; i++) {
		
			targetScore = scorNum%10;
			scorNum/=10;
			num_SP[i].spriteName = "W"+ targetScore.ToString();
		}
	}
	public IEnumerator AddScore () {
		score = 0;
		while(score<endScore) {
			score += 1;
			CalculateScore();
			yield return new WaitForSeconds(0.05f);
		}
		scoreDown = true;
		yield return null;
	}
	
}
