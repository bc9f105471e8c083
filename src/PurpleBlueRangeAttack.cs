/*
 * Applies OnBug once to every enemy in GameState's list whose position lies inside this object's
 * 2D collider, and shows the effect. This happens on the first PlayUpdate call only. Update then
 * destroys the object as soon as its PlayAnimation reports it is done.
 */
using UnityEngine;
using System.Collections.Generic;

public class PurpleBlueRangeAttack : MonoBehaviour {
	
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private float keepTime = 3.0f;
	private bool isDie;
	private GameObject  currentTarget;
	private int attackDamage;
	
	// Use this for initializationb
	void Start () {	
	    effect.SetActive(false);
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -80;
		minDistance = new List<float>();
		distanceObjList = new List<GameObject>();
	}
	
	public List<GameObject> distanceObjList;
	public List<float> minDistance;
	
	public GameObject effect;
	public bool playDone = true;
	// Update is called once per frame
	void Update () {	
		if (b_playAnimation){
			PlayAnimation();
		}

	}
	
	public  void PlayUpdate()
	{
		// playDone starts true and RangeAttack clears it, so only the first PlayUpdate call runs
		// a pass.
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
			// Removal is tied to the animation finishing rather than a timer, so the attack lasts
			// exactly as long as the animation.
			Destroy(gameObject);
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
				// A failed position read ends the loop, and the enemies after it get no OnBug.
				break;	
			}
			
			if  (gameObject.collider2D.OverlapPoint(touchPos))//碰撞 检测 一定要有collider2D 需要检查
			{
				currentTarget = GameState.GetEnemyObjList[i];
				// This attack deals no damage itself; its whole effect is the OnBug call on each
				// enemy it covers.
				currentTarget.GetComponent<EnemyAI>().OnBug();
			}
		
		}
	}
}
