/*
 * A one-shot area attack: the first PlayUpdate switches on the effect and gives listed enemies
 * inside this object's 2D collider a slow and an HP change. Update hides the sprite once
 * PlayAnimation reports its frames done, and the KeepTime coroutine destroys the object keepTime
 * (2 s) after PlayUpdate, waiting one more frame first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class BlueRangeAttack2 : MonoBehaviour {
	
	private UISpriteAnimation UIAnimation; 
	private PlayAnimation playAnimation;
	private UISprite UIsprite;
	
	private int spriteCount;
	private bool b_playAnimation = false;
	private bool isDie = false;
	private GameObject currentTarget;
	private int attackDamage;
	private float oriChangCd;
	private bool playDone = false;
	
	public GameObject effect;
	private float keepTime = 2f;
	
	void Start () {

		effect.SetActive(false);
		playDone = false;
		playAnimation = gameObject.GetComponent<PlayAnimation>();//播放动画
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -100;//战斗中修改
	}
	
	// Update is called once per frame
	void Update () {
		if(b_playAnimation){
			PlayAnimation();
		}
	}
	
	public void PlayUpdate(){
		// playDone is set inside RangeAttack, so repeat calls replay the animation without dealing
		// damage again.
		if(!playDone){
			RangeAttack();
		}
		UIsprite.enabled = true;
		b_playAnimation = true;
		playAnimation.enabled = true;
		oriChangCd = GameState.oriChangPlanetCD;
		StartCoroutine(KeepTime());
	}
	
	void PlayAnimation(){
		if(playAnimation.b_playDone){
			UIsprite.enabled = false;//播放完成关闭obj
		}
	}
	public void CloseAnimation(){
		playAnimation.enabled = false;
		UIsprite.enabled = false;
	}
	
	public void RangeAttack(){


		effect.SetActive(true);
		playDone = true;
		// The count is read once; if reading entry i's position throws, the loop ends and later
		// enemies are not checked.
		for(int enemyListNum = GameState.GetEnemyObjList.Count, i = 0; i < enemyListNum;i ++){
			
			Vector2 worldPoint;
			
			//再检测之前检测坐标
			try{
				worldPoint.x = GameState.GetEnemyObjList[i].transform.position.x;
				worldPoint.y = GameState.GetEnemyObjList[i].transform.position.y;
			}catch{
				break;
			}
			
			//检测发射出去的单位有没有碰到地怪
			if(this.gameObject.collider2D.OverlapPoint(worldPoint)){
				
				currentTarget = GameState.GetEnemyObjList[i];
				// Level 1 gives 0.3 - 0.05 = 0.25.
				currentTarget.GetComponent<EnemyAI>().SlowMove(0.3f - PlayerPrefs.GetInt("Leval_b2")*0.05f);
				// With level 1 and bonusDamage 1 this passes -100*1 + -100*1 = -200; with both at
				// 0 it passes 0.
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP(attackDamage*PlayerPrefs.GetInt("Leval_b2") + attackDamage*GameState.bonusDamage);
				
			}
		}		
		
	}
	IEnumerator KeepTime(){
		yield return new WaitForSeconds(keepTime);
			yield return null;
			Destroy(this.gameObject);
	}
	
}
