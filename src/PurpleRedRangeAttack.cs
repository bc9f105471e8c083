/*
 * A poison cloud that drifts toward the mouse cursor every frame. The first PlayUpdate starts
 * seven damage passes, one second apart. Each pass flags stage_onPoison on enemies whose position
 * lies inside this object's 2D collider and damages them, and clears the flag on enemies outside
 * it. After the seventh pass, the flag is cleared on all enemies and the object destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PurpleRedRangeAttack : MonoBehaviour {
	
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private float keepTime = 3.0f;
	private bool isDie;
	private GameObject  currentTarget;
	private int attackDamage;
	public  List<GameObject> distanceObjList;
	public  List<float> minDistance;
	private bool canMove = false;
	private Transform thisPos;
	private Vector3 pos ;
	private float moveSpeed = 0.1f;
	public GameObject effect;
	
	// Use this for initializationb
	void Start () {	
		effect.SetActive(false);
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -650;
		minDistance = new List<float>();
		distanceObjList = new List<GameObject>();
		thisPos = gameObject.transform;
	}
	
	public bool playDone = true;
	// Update is called once per frame
	void Update () {	
		pos = Input.mousePosition;//获得鼠标坐标
        //世界坐标是以米为单位的,鼠标坐标是以像素为单位的,这里面涉及到缩放比例,真正的世界坐标会根据你摄像机的远近而改变
        pos.z = -Camera.main.transform.position.z;
        // The z value is the distance from the camera. A camera at z = -10 gives 10, so the cursor
        // maps onto the world plane at z = 0, and pos.z = 0 then keeps the target on that plane.
        pos = Camera.main.ScreenToWorldPoint(pos);
		
        pos.z = 0;
		// MoveTowards caps each step at deltaTime × 0.1 and never overshoots. At 60 fps, the cloud
		// moves about 0.0017 units per frame.
		thisPos.position = Vector3.MoveTowards(thisPos.position, pos, Time.deltaTime * moveSpeed);
	
		if (b_playAnimation){
			PlayAnimation();
		}

	}
	
	public  void PlayUpdate()
	{
		// playDone starts true, and the first RangeAttack clears it synchronously inside
		// StartCoroutine, so repeat calls don't restart the poison.
		if (playDone)
		{
			StartCoroutine(PoisonAttack());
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
			
		}
	}
	
	 public void CloseAnimation()
	{
		
		UIsprite.enabled = false; 
	}
	
	public void RangeAttack()
	{
		playDone = false;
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
			EnemyAI tarEnemy = currentTarget.GetComponent<EnemyAI>();
			if  (gameObject.collider2D.OverlapPoint(touchPos))//碰撞 检测 一定要有collider2D 需要检查
			{
				canMove = true;
				tarEnemy.stage_onPoison = true;
				// The damage is -650 × level × 0.8 + -650 × GameState.bonusDamage. At level 2 with
				// a bonus of 0, that is -1040.
				isDie = tarEnemy.SetHP(attackDamage*PlayerPrefs.GetInt("Leval_pr")*0.8f+attackDamage*GameState.bonusDamage);
				
			}
			else
			{
				if (tarEnemy.stage_onPoison)
				{
					tarEnemy.stage_onPoison = false;
				}
				
			}
			
		}
	}
	
	
	IEnumerator PoisonAttack()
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
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		yield return new WaitForSeconds(1.0f);
		RangeAttack();
		// The final sweep only clears the poison flag. If reading an entry throws, the sweep stops
		// there.
		int listCount = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < listCount; ++i)
		{			
			try{
				currentTarget = GameState.GetEnemyObjList[i];
				if (currentTarget.GetComponent<EnemyAI>().stage_onPoison)
				{	
					currentTarget.GetComponent<EnemyAI>().stage_onPoison = false;
				}
			}catch{
				break;
			}
		}
		Destroy(gameObject);
		yield return null;
	}
}
