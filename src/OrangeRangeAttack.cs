/*
 * Runs a five-pass burn attack one second apart, then destroys itself. In each pass, enemies
 * inside this object's 2D collider are flagged stage_onFire, get OnFire, and lose a share of their
 * max HP. Enemies outside the collider only lose the flag. After the fifth pass, every enemy still
 * flagged is unflagged and gets OnFire once more before the object is removed.
 */
using UnityEngine;
using System.Collections;

public class OrangeRangeAttack : MonoBehaviour {
	
	private UISpriteAnimation UIAnimation;//动画组件
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private float keepTime = 1.0f;
	private bool isDie;
	private GameObject  currentTarget;
	private int attackDamage;
	public GameObject effect;
	private bool playDone;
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
			// The first RangeAttack runs synchronously inside StartCoroutine and sets playDone, so
			// later calls start no second coroutine.
			StartCoroutine(FireAttack());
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
				// A failed position read ends this pass, and the enemies after it are left
				// untouched.
				break;
			}
			
			currentTarget = GameState.GetEnemyObjList[i];
 			EnemyAI EnemyStatus = currentTarget.GetComponent<EnemyAI>();
			if  (gameObject.collider2D.OverlapPoint(touchPos))//碰撞 检测 一定要有collider2D 需要检查
			{
				EnemyStatus.stage_onFire = true;
				EnemyStatus.OnFire();
				float tarEnemyMaxHP = EnemyStatus.maxHp;
				// The damage is maxHp × (0.25 + 0.10 × the integer under Leval_orange). At level 1
				// with maxHp 200, that is 0.35 × 200, so SetHP(-70).
				isDie = EnemyStatus.SetHP(-tarEnemyMaxHP*(0.25f + 0.10f*PlayerPrefs.GetInt("Leval_orange")) );
			}
			else
			{
                // An enemy that has left the area loses its burn flag here, but OnFire is not
                // called for it, unlike in the final cleanup.
                if (EnemyStatus.stage_onFire)//烧伤状态清除
                {

                    EnemyStatus.stage_onFire = false;

                }
            }
		}
	}
	
	IEnumerator FireAttack()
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
		
		// This cleanup calls OnFire with the flag already false, and only for enemies still marked
		// as burning.
		int listCount = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < listCount; ++i)
		{
			try{
				currentTarget = GameState.GetEnemyObjList[i];
				if (currentTarget.GetComponent<EnemyAI>().stage_onFire)
				{
					currentTarget.GetComponent<EnemyAI>().stage_onFire = false;
					currentTarget.GetComponent<EnemyAI>().OnFire();
				}
			}catch{
				break;
			}
		}
		
		Destroy(gameObject);
		yield return null;
	}
}
