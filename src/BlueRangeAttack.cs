/*
 * A one-shot area attack: the first PlayUpdate call switches on the effect object and hits listed
 * enemies whose position lies inside this object's 2D collider, slowing them and lowering their
 * HP. Update hides the sprite once the PlayAnimation component reports its frames done, and a
 * coroutine started from PlayUpdate destroys the object keepTime (1 s) later.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class BlueRangeAttack : MonoBehaviour {

	private UISpriteAnimation UIAnimation; 
	private PlayAnimation playAnimation;
	private UISprite UIsprite;
	
	private int spriteCount;
	private bool b_playAnimation = false;
	private bool isDie = false;
	private GameObject currentTarget;
	private int attackDamage;
	
	public GameObject effect;
	private bool b_playEffect = false;
	private float keepTime = 1f;
	
	void Start () {

		b_playEffect = false;
		effect.SetActive(false);

		playAnimation = gameObject.GetComponent<PlayAnimation>();//播放动画
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -50;//战斗中修改
	}
	
	// Update is called once per frame
	void Update () {
		if(b_playAnimation){
			PlayAnimation();
		}
	}

	public void PlayUpdate(){
		// b_playEffect is set inside RangeAttack, so the damage pass runs once even if PlayUpdate
		// is called again.
		if(!b_playEffect){
			RangeAttack();
		}
		UIsprite.enabled = true;
		playAnimation.enabled = true;
		b_playAnimation = true;

		// Each call starts its own timer, and the first one to finish destroys the object.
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
		b_playEffect = true;
		effect.SetActive(true);
		// The count is read once before the loop; if reading entry i's position throws, the loop
		// stops and the remaining enemies go unchecked.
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
				// The slow argument drops 0.05 per level: level 2 gives 0.4 - 0.1 = 0.3.
				currentTarget.GetComponent<EnemyAI>().SlowMove(0.4f - PlayerPrefs.GetInt("Leval_b1")*0.05f);
				// With bonusDamage 1 and level 2 this passes -50*1 + 2*-50 = -150; with both at 0
				// it passes 0.
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP(attackDamage*GameState.bonusDamage + PlayerPrefs.GetInt("Leval_b1")*attackDamage);
				
			}
		}		

	}
	IEnumerator KeepTime(){
		yield return new WaitForSeconds(keepTime);
		yield return null;
		Destroy(this.gameObject);
	}

}
