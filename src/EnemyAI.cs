/*
 * Drives one pooled enemy: each time it is enabled it resets maxHp, speed and its state byte to
 * Move, starts a looping sprite animation and, for the Enemy_04 clone only, a timed heal. The
 * state byte holds an EnemyStateMachine.ObjectStateEnum value, and Update, SetHP, OnTriggerEnter2D
 * and OnBug_I switch it to Die. Status methods such as SlowMove, StopMove, OnFire, OnSeal and
 * OnBug change moveSpeed, which DoMove reads every frame, and several restore oriMoveSpeed later
 * through Invoke or a coroutine. Die saves kill counts in PlayerPrefs, spawns an explosion under
 * the UI root and hands the object back to PoolManager.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour 
{
	public AudioSource audioSouce;
	public float maxHp;
	
	#region
	public float hp = 30;
	public float vision = 10f;
	public GameObject currentTarget;
	private Vector3 move = new Vector3();                        //向量，速度数值
	private Vector3 oriMove = new Vector3();					 //north
	
	//攻击目标,Planet指当前怪物的目的planet；lab指数字
	
	private float oriMoveSpeed = 0.2f;
	private float moveSpeed = 0.2f;
	public float attackSpeed = 2f;
	public bool isFire;
	private float fireTime;
	
	
	
	public GameObject monPlanet; 
	
	public GameObject EnemyExplosion;
	
	public GameObject BlueStar;
	public GameObject RedStar;
	public GameObject YellowStar;
	
	
	
	public GameObject attackLab;                                 //代表需要显示的数字
	private UILabel lab;
	public GameObject root;		//得到UIROOT
	private int confusionNum = 0;                                 //confusionNum表示为移动多少次
	private Vector3 confusionPos;                                 //confusionPos为addChild的位置
	private float slowTime = 3f;                                  //slowTime减速一段时间
	private float confusionTime = 0.5f;                           //ConfustionTime是移动的频率
	private float stopTime = 3f;                                  //StopTime为停止一段时间		
	private float punchTime = 1.5f;
	private float lightningVision = 0.5f;
	
	
	
	
	//检测Enemy的状态
	public bool stage_onPunch;
	public bool stage_onFire;
	public bool stage_onLightning;
	public bool stage_onWind;
	public bool stage_onSeal;
	public bool stage_onBullet;
	public bool stage_onBug;
	public bool stage_onBubble;
	public bool stage_onPoison;
	public bool stage_onInvincible;
	
	public GameObject bugTarget;
	public GameObject bulletTarget;
	public GameObject lightningTarget;
	
	
	public UISprite enemySprite;
	public string spriteName;
	public int spriteNum;

    #endregion

	public UISlider blood;
	
	int bossView;
	public byte state { get; set; }
	public bool isPlay = true;
	public byte test;
	
	
	Transform thisPos;
    public GameObject clear;
	public int fromY;
	public int toY;
	private GameObject uiRoot;
	private GameObject starPosition;
	private GameObject explosion;
	
	
	public void Awake()
	{
		thisPos = transform;
		currentTarget = monPlanet;
		lab = attackLab.GetComponent<UILabel>();
		blood = this.GetComponentInChildren<UISlider>();
	}
	
	void OnEnable()
	{
        clear = null;
		stage_onInvincible = false;
		// maxHp is copied from hp on every enable, so the health bar ratio hp/maxHp starts at 1.
		maxHp = hp;
		moveSpeed = oriMoveSpeed;
		move.Normalize();	//把一个向量控制到0到1之间		
		bossView=1;
		state = (byte)EnemyStateMachine.ObjectStateEnum.Move;
		blood.value=1;
		// Unity stops an object's coroutines when it is deactivated, so each enable starts one
		// fresh animation loop.
		StartCoroutine(PlayAnimation());

        #region
        // Only a clone named exactly Enemy_04(Clone) heals, calling AddHP every 3 seconds after a
        // first 3 second delay.
        if (name == "Enemy_04(Clone)")
        {
            InvokeRepeating("AddHP", 3, 3);
        }
        #endregion
		
	}
	
	IEnumerator WaitMove()
	{
		// After 20 seconds bossView drops to 0, so the boss branch in DoMove keeps moving until it
		// sits on the target's position.
		yield return new WaitForSeconds(20);
		bossView=0;
	}

    #region
	//药瓶回血
	void AddHP()
	 {
		// Heals 100 per call, clamped to maxHp. For example, hp 950 of 1000 becomes 1050, is
		// clamped to 1000, and the slider shows 1.
		if(hp < maxHp)
		{
			hp += 100;
			if(hp >= maxHp)
			{
				hp = maxHp;
			}
			blood.value = hp /maxHp;
		}
	}

	void Update()
	{
		if(hp <= 0)
		{
			state = (byte)EnemyStateMachine.ObjectStateEnum.Die;
		}

        // isFire lasts one second: fireTime sums frame times, and both are reset once it reaches
        // 1.
        if (isFire)
        {
            fireTime += Time.deltaTime;
            if (fireTime >= 1)
            {
                isFire = false;
                fireTime = 0;
            }
        }
    }
	#endregion
	
	IEnumerator PlayAnimation()
	{
		int i = 0;
		// Shows frames spriteName+0 through spriteName+(spriteNum-1), one every 0.05 s, then
		// wraps. With spriteNum 4 it shows name0 to name3 and then name0 again. With spriteNum 0
		// or less the loop never runs.
		while(i < spriteNum)
		{
			enemySprite.spriteName = spriteName + i;
			yield return new WaitForSeconds(0.05f);
			i++;
			if(i >= spriteNum)
			{
				i=0;
			}
		}
		yield return null;
	}
	
	//改变本身能量值
	public void ChangeHP(float HP)
	{
		// Sets both values, so this also fully heals the enemy.
		maxHp = HP;
		hp = maxHp;
	}
	
	public void Idle()
	{
		if(isPlay)
		{
			isPlay = false;
		}
	}
	
	public void Move()
	{
		
		DoMove();
	}
	
	void DoMove()
	{
		#region
		// The boss stops short. It moves only while its 2D distance to the target is greater than
		// bossView (1 after enable), ignores confusionPos, and stays still if the target is null.
		// Other enemies fall back to monPlanet and head for the target plus the confusion offset.
		if(name == "Boss_01(Clone)")//if块为boss，由于他是靠近后再攻击，else为普通怪物
		{
			if(currentTarget!=null)
			{
				Vector2 currentTransform;//Vector2 低级向量  
				currentTransform.x=gameObject.transform.position.x;
				currentTransform.y=gameObject.transform.position.y;
				Vector2 targetTransform;
				targetTransform.x=currentTarget.transform.position.x;
				targetTransform.y=currentTarget.transform.position.y;
				if(Vector2.Distance(currentTransform, targetTransform)>bossView)//如果现在位置和目标位置的距离大于boss视角就移动
					{
					thisPos.position = Vector3.MoveTowards(thisPos.position, currentTarget.transform.position,Time.deltaTime * moveSpeed);
					}
			}
		}
		else
		{
			
			if(currentTarget == null)
			{
				currentTarget = monPlanet;
			}
			// MoveTowards moves at most deltaTime*moveSpeed per frame and never overshoots, so a
			// moveSpeed of 0 (StopMove, OnBubble) freezes the enemy.
			thisPos.position = Vector3.MoveTowards (thisPos.position, currentTarget.transform.position + confusionPos,Time.deltaTime * moveSpeed);
		}
        #endregion
		
	}
	
	public void GetMove()
	{
		move = currentTarget.transform.localPosition-transform.localPosition;
	}
	
	public void Attack()
	{
	}
	
	public void Die()
	{
		#region
		if(name == "Boss_01(Clone)")
		{
			// On a boss kill, both the saved KillBossNum and the session counter
			// GameState.killBoss go up. The Clear sprite name is picked from that counter for
			// values 1 to 6; above 6 it keeps its previous name.
			int killBoss = PlayerPrefs.GetInt("KillBossNum");
			killBoss +=1;
			PlayerPrefs.SetInt("KillBossNum",killBoss);
			MonPlanet.isshakeCamera = true;
			
			GameState.killBoss ++ ;//击败boss的总数
			
			#region
			clear=GameObject.FindWithTag("Clear");
			clear.GetComponent<UISprite>().enabled = true;
			if(GameState.killBoss == 1)
			{
				clear.GetComponent<UISprite>().spriteName="01";
			}
			if(GameState.killBoss == 2)
			{
				clear.GetComponent<UISprite>().spriteName="02";
			}
			if(GameState.killBoss == 3)
			{
				clear.GetComponent<UISprite>().spriteName="03";
			}
			if(GameState.killBoss == 4)
			{
				clear.GetComponent<UISprite>().spriteName="04";
			}
			if(GameState.killBoss == 5)
			{
				clear.GetComponent<UISprite>().spriteName="05";
			}
			if(GameState.killBoss == 6)
			{
				clear.GetComponent<UISprite>().spriteName="06";
			}
			
			
			
			clear.GetComponent<TweenAlpha>().PlayForward();
			clear.GetComponent<Clear>().PlayReverse();
			#endregion
		}
		
		else if(gameObject.tag == "Enemy5")//分裂
		{
			// Enemies tagged Enemy5 are passed to EnemyFactory.CopyEnemy and, like the boss, are
			// not counted in KillEnemyNum.
			EnemyFactory.enemyFactory.CopyEnemy(gameObject);
			
		}
		
		else
		{
			int killEnemy = PlayerPrefs.GetInt("KillEnemyNum");
			killEnemy +=1;
			PlayerPrefs.SetInt("KillEnemyNum",killEnemy);
		}
		#endregion
		
		
		audio.Play();//死亡的背景音乐
		// Random.seed is global, so reseeding from a new Guid hash affects every later Random call
		// in the game.
		Random.seed = System.Guid.NewGuid().GetHashCode();
		uiRoot = NGUITools.GetRoot(gameObject);
		// The object is taken out of GameState.GetEnemyObjList before PoolManager.Despawn, so the
		// list never holds a despawned entry.
		GameState.GetEnemyObjList.Remove(gameObject);                  //怪物死亡时，移除enemyObjList中的gameObject
		
		explosion = NGUITools.AddChild(uiRoot, EnemyExplosion);		
		explosion.transform.localPosition = gameObject.transform.localPosition;
		PoolManager.Despawn(gameObject);
		
		
	}
	
	//改变本身能量值
	public bool SetHP(float damage)
	{
		// damage is added to hp, so callers pass a negative value to hurt. Returns true only when
		// a non-invincible enemy's hp reaches zero or below. For example, hp 30 with damage -40
		// gives -10, state becomes Die, and the call returns true.
		if(!stage_onInvincible)
		{
            if (gameObject!=null)
			{
                hp+=damage;
                if (blood!=null) {
                    blood.value=hp/maxHp;	
                }
				
                if(hp <= 0)
                {
                    state = (byte)EnemyStateMachine.ObjectStateEnum.Die;
                    return true;
                }
                return false;
                
            }
            return false;
		}
		else
		{
			return false;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
		{
			// Touching an object tagged MonPlanet bounces the enemy back with force 200 while
			// GameState.protection is set; otherwise the enemy is marked to die.
			if(other.tag == "MonPlanet")
			{
				if(GameState.protection)
				{
					Punch(200);
				}
				else
				{
					state = (byte)EnemyStateMachine.ObjectStateEnum.Die;
				}
			}
		}
		
		//Planet到达边界的效果
		public void Punch(int power)
		{
			Vector2 oppozitV;                                                            //oppozitV 表示planet将enemy反弹的向量
			// The direction runs from currentTarget to this enemy in local space and is
			// normalized, so the push strength is power whatever the distance. It needs a
			// Rigidbody2D and a non-null currentTarget.
			oppozitV.x = thisPos.localPosition.x - currentTarget.transform.localPosition.x;
			oppozitV.y = thisPos.localPosition.y - currentTarget.transform.localPosition.y;
			oppozitV.Normalize();
			rigidbody2D.AddForce(oppozitV * power);
		}

		
		//Stage的控制函数

		
		#region
		//慢镜头
		public void SlowMove(float speed)
		{
			// This multiplies the current speed, so overlapping slows compound (0.2*0.5*0.5 =
			// 0.05). Each pending ReplySlowMove resets to oriMoveSpeed rather than to the speed
			// before the slow.
			moveSpeed = moveSpeed * speed;
			Invoke("ReplySlowMove",slowTime);
		}
		
		void ReplySlowMove()
		{
			moveSpeed = oriMoveSpeed;
		}

		//confusion;

		public void ConfusionMove()
		{
			ConfusionMove_I();
		}
		
		void ConfusionMove_I()
		{
			// Runs six calls in all. With confusionNum 0 to 4, each call picks a random integer
			// offset from -100 to 99 on x and y and reschedules itself after 0.5 s. The sixth call
			// clears the counter and the offset, so the wandering lasts about 2.5 s.
			if(confusionNum <= 4)
			{
				confusionPos = new Vector3(Random.Range(-100, 100),Random.Range(-100, 100),0f);
				confusionNum ++;
				Invoke("ConfusionMove_I",confusionTime);
			}
			else
			{
				confusionNum = 0;
				confusionPos = Vector3.zero;
			}
		}
		
		

		
		
		//冰冻
		public void StopMove()
		{
			// Freezes the enemy for stopTime (3 s), then ReplyStopMove restores oriMoveSpeed.
			moveSpeed = 0f;
			Invoke("ReplyStopMove",stopTime);
		}
		
		void ReplyStopMove()
		{
			
			moveSpeed = oriMoveSpeed;
		}
		
		public void OnFire()
		{
            // Reads stage_onFire, which must be set before the call. When it is on, speed becomes
            // 1/0.8 = 1.25 times base (0.2 to 0.25), but only while speed is still at base, so
            // repeated calls do not stack. When it is off, speed resets to base.
            if(stage_onFire)
            {
                if(moveSpeed == oriMoveSpeed)
                {
                    moveSpeed = moveSpeed/0.8f;
                }
            }
            else
            {
                moveSpeed = oriMoveSpeed;
            }
        }

		//f风
		public void OnWind()
		{
        }

		//无敌
		public void OnSeal()
		{
            if(stage_onSeal)
            {
                // Each call multiplies speed by 1.5 while stage_onSeal is true, so repeated calls
                // stack. Clearing the flag restores base speed and retargets monPlanet.
                moveSpeed = moveSpeed*1.5f;
            }
            else
            {
                moveSpeed = oriMoveSpeed;
				currentTarget = monPlanet;
            }
        }
		
		//雷电
		public void OnLightning()
		{
		}
		
		//bullet
		public void OnBullet()
		{
		}
		
		//泡泡
		public void OnBubble()
		{
			// Nothing here schedules a restore; the enemy stays frozen until some other method
			// resets moveSpeed.
			moveSpeed = 0f;
		}
		
	
		
		//Bug
		public void OnBug()
		{
			stage_onInvincible = true;
			// Adds 1.5 times the current speed to itself, giving 2.5 times (0.2 becomes 0.5),
			// while the enemy is invincible.
			moveSpeed = moveSpeed+moveSpeed*1.5f;
			StartCoroutine(OnBug_I());
		}
		
		 IEnumerator OnBug_I()
		{
			// The wait shrinks by 0.3 s per saved Leval_pb level: level 0 waits 2 s and level 3
			// waits 1.1 s. From level 7 up the value is zero or negative, and the wait ends almost
			// at once.
			yield return new WaitForSeconds(2 - 0.3f * PlayerPrefs.GetInt("Leval_pb"));
			moveSpeed = oriMoveSpeed;
			
			if(gameObject != null)
			{
				// Invincibility is cleared first, because SetHP ignores damage while
				// stage_onInvincible is set; SetHP(-hp) then brings hp to exactly 0.
				stage_onInvincible = false;
				SetHP(-hp);
				state = (byte)EnemyStateMachine.ObjectStateEnum.Die;
			}
		}
		#endregion
}
