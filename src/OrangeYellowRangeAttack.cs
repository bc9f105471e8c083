/*
 * Runs a five-pass wind attack one second apart, then destroys itself. In each pass, enemies whose
 * position lies inside this object's 2D collider are flagged stage_onWind and damaged, and enemies
 * outside the collider lose the flag. After the fifth pass, the flag is cleared on every enemy
 * still carrying it before removal.
 */
using UnityEngine;
using System.Collections;

public class OrangeYellowRangeAttack : MonoBehaviour {
	
	private UISpriteAnimation UIAnimation;//动画组件
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private float keepTime = 3.0f;
	private bool isDie;
	
	private GameObject  currentTarget;
	private int attackDamage;
	private bool playDone;
	public GameObject effect;
	// Use this for initializationb
	void Start () {	
	    effect.SetActive(false);
		playDone = false;
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -1500;
	}
	
	// Update is called once per frame
	void Update () {
		if (b_playAnimation){
			PlayAnimation();
		}
	}
	
	public void PlayUpdate()
	{
		if (!playDone)
		{
			// The first RangeAttack runs synchronously and sets playDone, so repeated PlayUpdate
			// calls start no second coroutine.
			StartCoroutine(WindAttack());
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
		playDone = true;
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
				// If reading an entry's position throws, the rest of the list is skipped for this
				// pass.
				break;	
			}
			currentTarget = GameState.GetEnemyObjList[i];
			
			EnemyAI EnemyStatus = currentTarget.GetComponent<EnemyAI>();

			if  (gameObject.collider2D.OverlapPoint(touchPos))//碰撞 检测 一定要有collider2D 需要检查
			{
				EnemyStatus.stage_onWind = true;
				// The damage is -1500 × level × 0.8 + -1500 × GameState.bonusDamage. At level 1
				// with a bonus of 0, that is -1200.
				isDie = EnemyStatus.SetHP(attackDamage*PlayerPrefs.GetInt("Leval_oy")*0.8f + attackDamage*GameState.bonusDamage);
				
			}
			else
			{
				if (EnemyStatus.stage_onWind)
				{
					EnemyStatus.stage_onWind = false;
				}
			}
			
		}
	}
	
	IEnumerator WindAttack()
	{
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		// This cleanup only clears the flag and calls no callback on the enemy.
		int listCount = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < listCount; ++i)
		{
			try{
				currentTarget = GameState.GetEnemyObjList[i];
				if (currentTarget.GetComponent<EnemyAI>().stage_onWind)
				{
					currentTarget.GetComponent<EnemyAI>().stage_onWind = false;
				}
				
			}catch{
				break;	
			}
		}
		Destroy(gameObject);
		yield return null;
	}
}
