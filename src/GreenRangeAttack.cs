/*
 * Runs a three-pulse area attack. The first PlayUpdate call starts a coroutine that shows the
 * effect, calls RangeAttack three times one second apart, and then destroys the object. Each pass
 * hurts every enemy in GameState's list whose position lies inside this object's 2D collider, by a
 * share of that enemy's max HP. Update only hides the sprite and the effect once the PlayAnimation
 * component reports it has finished.
 */
using UnityEngine;
using System.Collections;

public class GreenRangeAttack : MonoBehaviour {
	
	private UISpriteAnimation UIAnimation;//动画组件
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private float keepTime = 2.0f;
	private bool isDie;
	private GameObject  currentTarget;
	private int attackDamage;
	
	//玩家选择状态
	public GameObject effect;
	private bool playDone;// 是否播放特效
	private int attackNum = 0;
	// Use this for initializationb
	void Start () {		
		playDone = false;
		effect.SetActive(false);
		playAnimation = gameObject.GetComponent<PlayAnimation>();

		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -10;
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
			// StartCoroutine runs GreenAttack up to its first yield at once, so the first
			// RangeAttack has already set playDone by the time this returns. Later PlayUpdate
			// calls therefore start no second coroutine.
			StartCoroutine(GreenAttack());
		}
		playAnimation.enabled = true;
		UIsprite.enabled = true; 
		b_playAnimation = true;
		
	}
	
	void PlayAnimation()
	{
		if (playAnimation.b_playDone)
		{
			UIsprite.enabled = false; 	
			effect.SetActive(false);
			
		}
	}
	
	 public void CloseAnimation()
	{
		playAnimation.enabled = false;
		UIsprite.enabled = false; 
	}
	
	public void RangeAttack()
	{
		playDone = true;
		int listCount = GameState.GetEnemyObjList.Count;
		// If reading an entry's position throws, the loop stops and the remaining enemies are
		// skipped for this pass.
		for (int i = 0; i < listCount; ++i)
		{
			Vector2 touchPos; //需要传入触摸信息，默认不是射线了
			try{
			touchPos.x = GameState.GetEnemyObjList[i].transform.position.x; 
			touchPos.y = GameState.GetEnemyObjList[i].transform.position.y;
			}catch{
				break;	
			}
			
			if  (gameObject.collider2D.OverlapPoint(touchPos))//碰撞 检测 一定要有collider2D 需要检查
			{
				currentTarget = GameState.GetEnemyObjList[i];
				currentTarget.GetComponent<EnemyAI>().StopMove();
				float tarEnemyMaxHP = currentTarget.GetComponent<EnemyAI>().maxHp;
				// The damage is maxHp times (0.13 + 0.10 × the integer under Leval_green). At
				// level 2 with maxHp 100, that is 0.33 × 100, so SetHP(-33).
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP(-tarEnemyMaxHP*(0.13f + 0.10f*PlayerPrefs.GetInt("Leval_green")) );
				
			}
			else
			{
				Destroy(gameObject,3);
			}
		}
	}
	
	IEnumerator GreenAttack()
	{
		effect.SetActive(true);
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		Destroy(gameObject);
		yield return null;
	}
}
