/*
 * A one-shot area attack that first slows each listed enemy it reaches, then hits those inside
 * this object's 2D collider with a stronger slow and an HP change. PlayUpdate runs that pass once
 * and turns on the sprite animation. Once PlayAnimation reports its frames done, Update hides the
 * sprite and schedules the object's destruction 3 s later.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class BlueRangeAttack3 : MonoBehaviour {
	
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
	private float keepTime = 3f;
	void Start () {

		effect.SetActive(false);
		playDone = false;
		playAnimation = gameObject.GetComponent<PlayAnimation>();//播放动画
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -150;//战斗中修改
	}
	
	// Update is called once per frame
	void Update () {
		if(b_playAnimation){
			PlayAnimation();
		}
	}
	
	public void PlayUpdate(){
		// playDone is set inside RangeAttack, so later calls only replay the animation.
		if(!playDone){
			RangeAttack();
		}
		UIsprite.enabled = true;
		playAnimation.enabled = true;
		b_playAnimation = true;
		oriChangCd = GameState.oriChangPlanetCD;
	}
	
	void PlayAnimation(){
		if(playAnimation.b_playDone){
			UIsprite.enabled = false;//播放完成关闭obj
			// This runs on every frame after the frames finish, as long as b_playAnimation stays
			// true.
			Destroy(this.gameObject, 3);
		}
	}
	public void CloseAnimation(){
		playAnimation.enabled = false;
		UIsprite.enabled = false;
	}
	
	public void RangeAttack(){
		effect.SetActive(true);
		playDone = true;
		for(int enemyListNum = GameState.GetEnemyObjList.Count, i = 0; i < enemyListNum;i ++){
			// Every enemy reached gets SlowMove(0.15f) before the overlap check; enemies inside
			// the collider get a second SlowMove call below.
			currentTarget = GameState.GetEnemyObjList[i];
			currentTarget.GetComponent<EnemyAI>().SlowMove(0.15f);
			Vector2 worldPoint;
			
			//再检测之前检测坐标
			try{
				// If reading entry i's position throws, the loop ends and later enemies are
				// neither slowed nor hit.
				worldPoint.x = GameState.GetEnemyObjList[i].transform.position.x;
				worldPoint.y = GameState.GetEnemyObjList[i].transform.position.y;
			}catch{
				break;
			}
			
			//检测发射出去的单位有没有碰到地怪
			if(this.gameObject.collider2D.OverlapPoint(worldPoint)){
				
				currentTarget = GameState.GetEnemyObjList[i];
				// Level 1 gives 0.25 - 0.05 = 0.2.
				currentTarget.GetComponent<EnemyAI>().SlowMove(0.25f - PlayerPrefs.GetInt("Leval_b3")*0.05f);
				// -150 per level plus -150 per bonusDamage: level 2 with bonusDamage 0 passes
				// -300.
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP(attackDamage*PlayerPrefs.GetInt("Leval_b3") + attackDamage*GameState.bonusDamage);
				
			}
		}		
		
	}
	IEnumerator KeepTime(){
		UIsprite.enabled = false;
		yield return new WaitForSeconds(keepTime);
		yield return null;
		Destroy(this.gameObject);
	}
	
}
