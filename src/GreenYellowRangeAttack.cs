/*
 * Runs a three-pass seal attack one second apart, then destroys itself. Each pass seals every
 * enemy in GameState's list: it sets stage_onSeal, points the enemy's currentTarget at this
 * object, and calls OnSeal, wherever the enemy stands. It then damages only the enemies whose
 * position lies inside this object's 2D collider. After the third pass, enemies still flagged are
 * unsealed before the object is removed.
 */
using UnityEngine;
using System.Collections;

public class GreenYellowRangeAttack : MonoBehaviour {
	
	private UISpriteAnimation UIAnimation;//动画组件
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private bool isDie;
	
	private GameObject  currentTarget;
	private int attackDamage;
	private bool playDone;
	public GameObject effect;

	// Use this for initialization
	void Start () {
		effect.SetActive(false);
		playDone = false;
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -600;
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
			// The coroutine's first RangeAttack runs synchronously and sets playDone, so repeated
			// PlayUpdate calls don't start the attack twice.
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
			try{
			touchPos.x = GameState.GetEnemyObjList[i].transform.position.x; 
			touchPos.y = GameState.GetEnemyObjList[i].transform.position.y;
			}catch{
				break;	
			}
			        
			currentTarget = GameState.GetEnemyObjList[i];

			EnemyAI tarEnemy = currentTarget.GetComponent<EnemyAI>();
			// Sealing happens before the overlap test, so enemies outside the collider are sealed
			// too but take no damage.
			tarEnemy.stage_onSeal = true;
			tarEnemy.currentTarget = gameObject;

			tarEnemy.OnSeal();
			if (gameObject.collider2D.OverlapPoint(touchPos))//碰撞 检测 一定要有collider2D 需要检查
			{
				
				// The damage is -600 × level × 0.8 + -600 × GameState.bonusDamage. At level 3 with
				// a bonus of 0.5, that gives -1440 + -300 = -1740.
				isDie = tarEnemy.SetHP(attackDamage*PlayerPrefs.GetInt("Leval_gy")*0.8f + attackDamage*GameState.bonusDamage);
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
		
		// OnSeal is called again only after the flag is cleared, and only for enemies that still
		// carry it.
		int listCount = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < listCount; ++i)
		{
			currentTarget = GameState.GetEnemyObjList[i];
			try{
				if (currentTarget.GetComponent<EnemyAI>().stage_onSeal)
				{
					currentTarget.GetComponent<EnemyAI>().stage_onSeal = false;
					currentTarget.GetComponent<EnemyAI>().OnSeal();
				}
			}catch{
				break;	
			}
		}
		
		Destroy(gameObject);
		yield return null;
	}
}
