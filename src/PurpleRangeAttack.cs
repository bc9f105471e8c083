/*
 * A chain-lightning attack. The first PlayUpdate records each enemy's distance from this object
 * and, after the last one, starts OnLightning. Up to four times, half a second apart, OnLightning
 * strikes the nearest enemy not yet struck for a share of its max HP and flags it
 * stage_onLightning. It then clears those flags on all enemies, resets the shared
 * GameState.lightningNum and the distances, and destroys the object. With an empty enemy list, no
 * coroutine starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PurpleRangeAttack : MonoBehaviour {
	
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private float keepTime = 3.0f;
	private bool isDie;
	
	private GameObject currentTarget;
	public GameObject effect;

	private bool playDone;
	public GameObject lightningTarget;
	public List<GameObject> distanceObjList;
	public List<float> minDistance;
	
	private float lightningVision = 0.5f; //闪电区域范围
	private float bulletVision = 10.0f;
	// Use this for initializationb
	void Start () {
		
		playDone = false;
		UIsprite = gameObject.GetComponent<UISprite>();
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		minDistance = new List<float>();
		distanceObjList = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {	
		if (b_playAnimation){
			PlayAnimation();
		}

	}
	
	public void PlayUpdate()
	{
		// playDone is false after Start and set by RangeAttack, so only the first call records
		// distances and starts the strikes.
		if (!playDone)
		{
			RangeAttack();
			
		}
		UIsprite.enabled = true; 
		playAnimation.enabled = true;
		b_playAnimation = true;
	}
	
	void PlayAnimation()
	{
		if (playAnimation.b_playDone)
		{
			UIsprite.enabled = false; 
			// The 5-second delay is longer than the roughly 2 seconds that four strikes take at
			// 0.5 s each. With no enemies, this timed Destroy is what removes the object.
			Destroy(gameObject , 5);
			
		}
	}
	
	 public void CloseAnimation()
	{
		UIsprite.enabled = false; 
	}
	
	public void RangeAttack()
	{
		playDone = true;
		effect.SetActive(true);
		int listCount = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < listCount; ++i)
		{
			Vector2 touchPos; //需要传入触摸信息，默认不是射线了
			try{
			touchPos.x = GameState.GetEnemyObjList[i].transform.position.x; 
			touchPos.y = GameState.GetEnemyObjList[i].transform.position.y;
			}catch{
				break;	
			}
			currentTarget = GameState.GetEnemyObjList[i];
			distanceObjList.Add(currentTarget);
			minDistance.Add(Vector2.Distance(transform.position, touchPos));
			// The coroutine starts only after the last entry is recorded, so minDistance holds one
			// value per enemy that was read.
			if (i == listCount - 1)
			{
				GameState.lightningNum = 0;
				distanceObjList.Clear();
				StartCoroutine(OnLightning());
			}
			
		}
	}
	
	IEnumerator OnLightning()
	{
		
		GameState.lightningNum = 0;
		int listCount;
		EnemyAI tarEnemy;
		
		while (GameState.lightningNum < 4)//闪电攻击数量为四个
		{
			int minList = 0;//设置链表下表
			listCount = minDistance.Count;
			float minNum ;
			float maxNum ;
			// An empty minDistance makes this read throw, which ends the strikes and goes straight
			// to cleanup.
			try{
				minNum = minDistance[0]; //获得最小距离
				maxNum = minDistance[0];
			}catch{
				break;	
			}

			for (int i = 0; i < listCount; ++i)
			{
				if (minDistance[i] < minNum)//如果链表中的距离值小于最小距离值，则更正最小距离，并获得链表下表
				{
					minNum = minDistance[i];
					minList = i;
				}
				if (minDistance[i] > maxNum)//如果链表中的距离值大于最最大距离值，则更正最大最大距离
				{
					maxNum = minDistance[i];
				}
			}
			//最后链表保存的为最小距离和最大距离和最小距离的链表下表

			
			try{
				currentTarget = GameState.GetEnemyObjList[minList];//根据下标重新定位到视野中距离基地最小的敌人
			}catch{
				break;	
			}
			tarEnemy = currentTarget.GetComponent<EnemyAI>();
			if (!tarEnemy.stage_onLightning)
			{
				float tarEnemyMaxHP = tarEnemy.maxHp;
				// The damage is maxHp × (0.5 + 0.08 × the integer under Leval_purple). At level 5
				// with maxHp 300, that is 0.9 × 300, so SetHP(-270).
				isDie = tarEnemy.SetHP(-tarEnemyMaxHP*(0.5f + 0.08f*PlayerPrefs.GetInt("Leval_purple")) );
				tarEnemy.stage_onLightning = true;
	
				listCount = GameState.GetEnemyObjList.Count;
				if (isDie)
				{
					minDistance.RemoveAt(minList);
				}
				else
				{
					// A survivor goes behind every other, so the next strike picks another one.
					minDistance[minList] = float.MaxValue;
				}
				
			}
			else//闪电被攻击的敌人如果上一个距离最短的目标没有死亡则重复搜索，并且目标已经存在的距离短应该设置为最大距离，也就是没有被选中
			{
				minDistance[minList] = maxNum;
				
			}
			yield return new WaitForSeconds(0.5f);
			GameState.lightningNum++;
		}
		
		listCount = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < listCount; ++i)
		{
			try{
				currentTarget = GameState.GetEnemyObjList[i];
				tarEnemy = currentTarget.GetComponent<EnemyAI>();
			}catch{
				break;
			}
			// Clearing stage_onLightning on every enemy lets a later lightning attack strike them
			// again.
			tarEnemy.stage_onLightning = false;
		}
		
		GameState.lightningNum = 0;
		minDistance.Clear();
		playDone = true;
		yield return null;
		Destroy(gameObject);
	}
}
