/*
 * Fires a volley of up to three shots, half a second apart, each at the enemy with the smallest
 * recorded distance. RangeAttack stores each enemy's distance from this object in minDistance, in
 * list order, and starts FireBullet after the last one. FireBullet picks the smallest entry and
 * hits the enemy at that same index in GameState's list. It marks that enemy stage_onBullet so it
 * is not hit again in this volley. At the end it clears those flags on all enemies, resets the
 * shared GameState.bulletNum and the distances, and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OrangeRedRangeAttack : MonoBehaviour {
	
	private UISpriteAnimation UIAnimation;//动画组件
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private float keepTime = 3.0f;
	private bool isDie;
	private GameObject  currentTarget;
	private int attackDamage;
	public  GameObject effect;
	
	// Use this for initializationb
	void Start () {	
		effect.SetActive(false);
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -600;
		minDistance = new List<float>();
		distanceObjList = new List<GameObject>();
	}
	
	public List<GameObject> distanceObjList;
	public List<float> minDistance;
	
	private float bulletVision = 10.0f;
	public bool playDone = true;
	// Update is called once per frame
	void Update () {	
		if (b_playAnimation){
			PlayAnimation();
		}

	}
	
	public  void PlayUpdate()
	{
		// playDone starts true and RangeAttack clears it, so only the first PlayUpdate launches a
		// volley. FireBullet sets it back only just before the object is destroyed.
		if (playDone)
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
			
		}
	}
	
	 public void CloseAnimation()
	{
		UIsprite.enabled = false; 
	}
	
	public void RangeAttack()
	{
		effect.SetActive(true);
		playDone = false;
 
		int listCount = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < listCount; ++i)
		{
			Vector2 touchPos; //需要传入触摸信息，默认不是射线了
            try
            {
                touchPos.x = GameState.GetEnemyObjList[i].transform.position.x;
                touchPos.y = GameState.GetEnemyObjList[i].transform.position.y;
            }
            catch
            {
                break;
            }			
			currentTarget = GameState.GetEnemyObjList[i];
			distanceObjList.Add(currentTarget);
			// Each minDistance index matches the enemy's index in GameState.GetEnemyObjList, and
			// FireBullet uses that match to map the chosen entry back to an enemy.
			minDistance.Add(Vector2.Distance(transform.position, touchPos));
			
			// The bullet coroutine starts on the last enemy.
			if (i == listCount - 1)
			{
				GameState.bulletNum = 0;
				distanceObjList.Clear();
				StartCoroutine(FireBullet());
			}
			
		}
		// With no enemies the volley fires nothing, but still ends and removes the attack.
		if (listCount == 0)
		{
			StartCoroutine(FireBullet());
		}

	}

	IEnumerator FireBullet()
	{
		GameState.bulletNum = 0;
		int listCount;
		EnemyAI tarEnemy;
		// GameState.bulletNum is shared through GameState, so it is reset here and again at the
		// end. Each loop pass counts as one shot, whether or not it dealt damage.
		while (GameState.bulletNum < 3)
		{
			int minList = 0;
			listCount = minDistance.Count;
			float minNum;
			float maxNum;
			// With no stored distances, reading entry 0 throws and the loop ends, which skips
			// straight to cleanup and removal.
			try{
				minNum = minDistance[0];
				maxNum = minDistance[0];
			}catch{
				break;
			}
			// A strict < keeps the first index on ties. For example, distances [4, 2, 7] give
			// minList 1, minNum 2 and maxNum 7.
			for (int i = 0; i < listCount; ++i)
			{
				if (minDistance[i] < minNum)
				{
					minNum = minDistance[i];
					minList = i;
				}
				if (minDistance[i] > maxNum)
				{
					maxNum = minDistance[i];
				}
			}
			try{
				currentTarget = GameState.GetEnemyObjList[minList];
			}catch{
				break;	
			}
			tarEnemy = currentTarget.GetComponent<EnemyAI>();
			effect.transform.localPosition = currentTarget.transform.position;
			if (!tarEnemy.stage_onBullet)
			{
				// The damage is -600 × level × 0.8 + -600 × GameState.bonusDamage. At level 2 with
				// a bonus of 0, that is -960.
				isDie = tarEnemy.SetHP(attackDamage*PlayerPrefs.GetInt("Leval_or")*0.8f + attackDamage*GameState.bonusDamage );
				tarEnemy.stage_onBullet = true;
				
				listCount = GameState.GetEnemyObjList.Count;
				if (isDie)
				{
					// Removing a killed enemy's entry moves every later entry down by one index.
					minDistance.RemoveAt(minList);
				}
				else
				{
					// An enemy that survives the hit goes behind every other, so the next bullet
					// picks another one.
					minDistance[minList] = float.MaxValue;
				}

			}
			else
			{
				// An already-hit target's entry is raised to the current maximum, so a smaller
				// entry is chosen on the next pass.
				minDistance[minList] = maxNum;
				
			}
			yield return new WaitForSeconds(0.5f);
			GameState.bulletNum++;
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
			// Clearing stage_onBullet on every enemy lets a later volley hit them again.
			tarEnemy.stage_onBullet = false;
		}
		GameState.bulletNum = 0;
		minDistance.Clear();
		playDone = true;
		yield return null;
		Destroy(gameObject);
	}
}
