/*
 * A one-shot bomb. The first PlayUpdate shows the explosion effect, and every enemy whose position
 * lies inside this object's 2D collider gets one Punch and one HP loss. Update hides the sprite
 * when this object's animation finishes, and destroys the object when the effect's own animation
 * finishes.
 */
using UnityEngine;

public class RedRangeAttack : MonoBehaviour {
	
	private PlayAnimation playAnimation;//封装的动画播放组件
	private UISpriteAnimation UIAnimation;//动画组件
	private UISprite UIsprite;//精灵组件
	private int spriteCount;//动画帧数
	private bool b_playAnimation;//是否播放动画
	private bool isDie;
	
	private GameObject  currentTarget;
	private int attackDamage;
	public GameObject effect;
	
	private bool b_playEffect;
	// Use this for initializationb
	void Start () {	
		b_playEffect = false;
		effect.SetActive(false);
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIAnimation = gameObject.GetComponent<UISpriteAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -65;
	}
	
	// Update is called once per frame
	void Update () {	
		if (b_playAnimation){
			PlayAnimation();
		}
	}
	
	public void PlayUpdate()
	{
		if (!b_playEffect)//如果是true表示炸弹爆炸结束，不需要再次攻击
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
		// The effect object must carry a PlayAnimation component. This check runs every frame
		// while b_playAnimation is set.
		if (effect.GetComponent<PlayAnimation>().b_playDone)//播放爆炸动画
		{
			Destroy(gameObject);
		}
	}
	
	 public void CloseAnimation()
	{
		UIAnimation.enabled = false; 
		UIsprite.enabled = false; 
	}
	
	public void RangeAttack()
	{
		b_playEffect = true;
		effect.SetActive(true);//播放爆炸特效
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
			if  (gameObject.collider2D.OverlapPoint(touchPos))//碰撞 检测 一定要有collider2D 需要检查
			{
				currentTarget = GameState.GetEnemyObjList[i];//获得射线攻击所接触的敌人
				// The Punch argument is 200 + 50 × the integer under Leval_r1. At level 2, that is
				// 300.
				currentTarget.GetComponent<EnemyAI>().Punch(200 + 50 * PlayerPrefs.GetInt("Leval_r1"));//炸开了之后会清楚敌人身上的血

				// Unlike the other attacks, this one has no 0.8 factor: -65 × level + -65 ×
				// GameState.bonusDamage. At level 2 with a bonus of 0, that is SetHP(-130).
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP(attackDamage*PlayerPrefs.GetInt("Leval_r1") + attackDamage*GameState.bonusDamage);

			}
		}

	}
}
