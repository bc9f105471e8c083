/*
 * A delayed area strike: the first PlayUpdate shows the effect and starts BubblePlanet, which
 * waits a level-dependent delay, takes 99 % of the HP of listed enemies inside this object's 2D
 * collider, and destroys the object 0.2 s later. Meanwhile Update hides the sprite once
 * PlayAnimation reports its frames done.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

public class GreenBlueRangeAttack : MonoBehaviour {
	
	private UISpriteAnimation UIAnimation; 
	private PlayAnimation playAnimation;
	private UISprite UIsprite;
	
	private int spriteCount;
	private bool b_playAnimation = false;
	private bool isDie = false;
	private GameObject currentTarget;
	private int attackDamage;
	public List<GameObject> distanceObjList;
	public List<float>  minDistance;
	public GameObject effect;
	private float keepTime = 1.5f;
	/// <summary>
	/// Starts true so the first PlayUpdate launches the strike; PlayUpdate then clears it, so later
	/// calls only replay the animation.
	/// </summary>
	public bool playDone = true;
	void Start () {
		
		effect.SetActive(false);
		playAnimation = gameObject.GetComponent<PlayAnimation>();//播放动画
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -140;//战斗中修改
		minDistance = new List<float>();
		distanceObjList = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
		if(b_playAnimation){
			PlayAnimation();
		}
	}

	public void PlayUpdate(){
		if(playDone){
			StartCoroutine(BubblePlanet());
			playDone = false;
		}
		playAnimation.enabled = true;
		UIsprite.enabled = true;
		b_playAnimation = true;
	}
	
	void PlayAnimation(){
		if(playAnimation.b_playDone){
			UIsprite.enabled = false;//播放完成关闭obj
		}
	}
	public void CloseAnimation(){
		UIsprite.enabled = false;
	}
	
	public void RangeAttack(){	
		for(int enemyListNum = GameState.GetEnemyObjList.Count, i = 0; i < enemyListNum;i ++){
			
			Vector2 worldPoint;
			
			//再检测之前检测坐标
			try{
				worldPoint.x = GameState.GetEnemyObjList[i].transform.position.x;
				worldPoint.y = GameState.GetEnemyObjList[i].transform.position.y;
			}catch{
				break;
			}
			currentTarget = GameState.GetEnemyObjList[i];
			EnemyAI ea = currentTarget.GetComponent<EnemyAI>();
			
			if(this.gameObject.collider2D.OverlapPoint(worldPoint)){
				float hp = ea.hp;
				// When 99 % of the current HP is 1 or less, SetHP(0) is passed instead: hp 200
				// gives SetHP(-198), hp 1 gives 0.99 and so SetHP(0).
				if(hp*0.99f <= 1){
					isDie = ea.SetHP(0);
				}else{
					isDie = ea.SetHP(-hp*0.99f);
				}
			}
			
		}
		
	}
	
	IEnumerator BubblePlanet(){	
		effect.SetActive(true);
		// The delay falls 0.5 s per level: level 0 waits 2 s, level 2 waits 1 s.
		yield return new WaitForSeconds( 2 - PlayerPrefs.GetInt("Leval_gb") * 0.5f);
		RangeAttack();
		yield return new WaitForSeconds(0.2f);
		// The strike happens once per object, since the object is gone 0.2 s after it.
		Destroy(this.gameObject);
		yield return null;
	}
}
