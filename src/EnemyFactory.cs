/*
 * Spawns enemy waves on a timer and a boss every tenth wave, through PoolManager and a static
 * instance set in Awake. UpdateCD, called from outside, accumulates frame time and every CD
 * seconds starts one coroutine. While no boss is alive, that is a normal wave. While a boss named
 * Boss_01(Clone) is alive, it is minions spawned at the boss's position. enemyWave drives the
 * enemy kinds, the count per wave and the HP passed to ChangeHP. Each spawned enemy is added to
 * GameState.GetEnemyObjList.
 */
using UnityEngine;
using System.Collections;

public class EnemyFactory : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake; if several factories exist, the last one to wake wins.
	/// </summary>
	public static EnemyFactory enemyFactory = null;
	public static EnemyFactory GetInstance
	{
		get
		{
			return enemyFactory;
		}
	}
	
	/// <summary>
	/// Seconds between spawn ticks.
	/// </summary>
	public const float CD = 5.0f;	
	
	public GameObject[] spawners;
	/// <summary>
	/// Enemies placed per normal wave; UpdateCD raises it at waves 10, 20 and 35 and sets it to 5
	/// at wave 50.
	/// </summary>
	public int enemyProduce=1;
    public int bossProduce=1;
	public float currentCD;
	
	public GameObject enemyPrefab;
	public GameObject enemy;
	
	public GameObject enemyPrefab_2;
	public GameObject enemyPrefab_3;
	public GameObject enemyPrefab_4;
	public GameObject enemyPrefab_5;	
	
	public GameObject BossPrefab;
    public GameObject boss;
	
	public static int enemyWave;
    public GameObject uiRoot;
	public GameObject warningAnimation;

    int timeScore;
    /// <summary>
    /// Exclusive upper bound for the enemy kind roll, so 1 means only Enemy_01.
    /// </summary>
    public int enemyType;
    public GameObject clear;
    private PoolObject poolObject;

    /// <summary>
    /// When false, currentCD keeps growing but no tick fires; once it is set again, the next
    /// UpdateCD fires at once.
    /// </summary>
    public bool enemySwitch;

	void Awake()
	{
		enemyFactory = this;
        if(enemyPrefab == null)
        {
            enemyPrefab = Resources.Load("Enemy") as GameObject;
        }
	}
	
	void Start ()
	{
        enemySwitch = true;
		enemyProduce = 1;				
		enemyType = 1;
		// Starting at CD makes the first UpdateCD call fire immediately.
		currentCD = CD;	
		enemyWave = 0;		
	}
	
	public void UpdateCD()
	{
        timeScore = GameState.ageScore;

        currentCD += Time.deltaTime;

        if (currentCD >= CD && enemySwitch)
        {
            // Resets to zero instead of subtracting CD, so the time beyond CD in that frame is
            // dropped.
            currentCD = 0.0f;
            // Unity's == also treats a destroyed boss as null, so normal waves resume once it
            // dies.
            if (boss == null)
            {
                // The boss is queued at waves 10, 20, and so on, and the normal wave in the next
                // line still runs in the same tick.
                if (enemyWave % 10 == 0 && enemyWave != 0)
                {
                    StartCoroutine(CreateBoss());                    
                }

                // Changes apply before this wave is built. enemyType goes 1→2 at wave 5, →3 at 15,
                // →4 at 25, =5 at 30. enemyProduce goes 1→2 at 10, →3 at 20, →4 at 35, =5 at 50.
                if (enemyWave == 5)
                {
                    enemyType++;
                }
                else if (enemyWave == 10)
                {
                    enemyProduce++;
                }
                else if (enemyWave == 15)
                {
                    enemyType++;
                }
                else if (enemyWave == 20)
                {
                    enemyProduce++;
                }
                else if (enemyWave == 25)
                {
                    enemyType++;
                }
                else if (enemyWave == 30)
                {
                    enemyType = 5;
                }
                else if (enemyWave == 35)
                {
                    enemyProduce++;
                }
                else if (enemyWave == 50)
                {
                    enemyProduce = 5;
                }
                

                StartCoroutine(CreateEnemy());
            }
            else if (boss.name == "Boss_01(Clone)")
            {

                // While this boss lives, each tick spawns minions instead of a wave, and enemyWave
                // does not advance.
                StartCoroutine(BossCreateEnemy());

            }
        }        
	}

    public void CopyEnemy(GameObject g)
    {
        StartCoroutine(CreateCopyEnemy(g));
    }

    IEnumerator CreateCopyEnemy(GameObject g)
    {
        int num = 2;
        while (num>0)
        {
            enemy = PoolManager.Spawn("Enemy_01");
            enemy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            Vector3 pos = new Vector3(0, 0, 0);
            // Places the two copies beside g: num 2 gives x+70, num 1 gives x+20.
            pos.x = g.transform.localPosition.x + (num*50.0f) - 30.0f;
            pos.y = g.transform.localPosition.y;
            enemy.transform.localPosition = pos;
            enemy.GetComponent<EnemyAI>().ChangeHP(enemyWave * 10);
            GameState.GetEnemyObjList.Add(enemy);
            num--;
        }
        yield return null;
    }

	/// <summary>
	/// Runs to its end within the first frame, since the only yield is the last line. Each enemy
	/// gets a random spawner and kind. One that lands exactly on an existing enemy's position is
	/// despawned and rolled again, and num counts only placed enemies.
	/// </summary>
	IEnumerator CreateEnemy()
	{
        int number = spawners.Length;
        int num = enemyProduce;
        int spawnNum = 0;
        int enemyRandom = 0;

        while(num>0)
		{						
			bool rangeInEnemy = false;
			
			// Create Enemy
			spawnNum = Random.Range(0, number);
		 	Vector3 pos = spawners[spawnNum].transform.localPosition;

            // Integer Random.Range excludes the upper bound: enemyType 3 gives 0 to 2, that is
            // Enemy_01 to Enemy_03. The final else covers 4 and above.
            enemyRandom = UnityEngine.Random.Range(0, enemyType);
			if(enemyRandom == 0)
			{
				enemy = PoolManager.Spawn("Enemy_01");
				enemy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
			else if(enemyRandom == 1)
			{
				enemy = PoolManager.Spawn("Enemy_02");	
				enemy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);			
			}
			else if(enemyRandom == 2)
			{
				enemy = PoolManager.Spawn("Enemy_03");	
				enemy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);			
			}
			else if(enemyRandom == 3)
			{
				enemy = PoolManager.Spawn("Enemy_04");
				enemy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
			else
			{	
				enemy = PoolManager.Spawn("Enemy_05");
				enemy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			}
            enemy.transform.localPosition = pos;
            // HP grows with the wave: for wave 4, (4+1)*10 = 50.
            enemy.GetComponent<EnemyAI>().ChangeHP((enemyWave+1)*10);

			int count = GameState.GetEnemyObjList.Count;
			for(int i=0; i<count; i++)
			{
				try
				{
					Vector2 GetEnemyPosition;
		           	GetEnemyPosition.x = GameState.GetEnemyObjList[i].transform.position.x;
		           	GetEnemyPosition.y = GameState.GetEnemyObjList[i].transform.position.y;
					
					if(enemy.transform.position.x == GetEnemyPosition.x)
					{
						if(enemy.transform.position.y == GetEnemyPosition.y)
						{
							rangeInEnemy = true;		
							PoolManager.Despawn(enemy);				
							break;
						}
					}
				}
				catch
				{
					// A list entry that throws, such as a destroyed object, holds no place and is
					// skipped.
					continue;
				}
        	}
			
			if(rangeInEnemy)
			{
				
			}
			else
			{
				GameState.GetEnemyObjList.Add(enemy);
				num--;
			}
			
		}
        // Advanced once per completed wave, during the StartCoroutine call itself.
        enemyWave++;
        yield return null;
	}
	
	/// <summary>
	/// Shows the warning for 3 seconds, then adds bossProduce bosses under uiRoot at spawner 2 or
	/// 5, so at least six spawners are needed. At the wave-10 tick, CreateEnemy has already raised
	/// enemyWave to 11, so the boss gets 11*200 = 2200.
	/// </summary>
	IEnumerator CreateBoss()
	{
		WarningAnimation();
		
        yield return new WaitForSeconds(3.0f);

        WarningAnimation2();

        int num = bossProduce;
        int spawnNum = 0;

        while(num>0)
		{						
			bool rangeInEnemy = false;
			
			// Create Enemy
			spawnNum = Random.Range(0, 2);
			Vector3 pos;
			pos = new Vector3(0, 0, 0);
			if(spawnNum == 1)
            {
		 	  pos = spawners[2].transform.localPosition;
            }
            else
            {
              pos = spawners[5].transform.localPosition;
            }
            boss = NGUITools.AddChild(uiRoot, BossPrefab);
            boss.transform.localPosition = pos;
            boss.GetComponent<EnemyAI>().ChangeHP(enemyWave*200);

			if(rangeInEnemy)
			{
				
			}
			else
			{
				GameState.GetEnemyObjList.Add(boss);
				num--;
			}
		}
		
        yield return null;
	}
	
	void WarningAnimation()
	{
		warningAnimation.SetActive(true);
	}
	
	void WarningAnimation2()
	{
		warningAnimation.SetActive(false);
	}

    /// <summary>
    /// Spawns bossProduce Enemy_01 at the boss's local position with HP enemyWave*50, e.g. 550 at
    /// wave 11.
    /// </summary>
    IEnumerator BossCreateEnemy()
    {
		int num = bossProduce;
        while(num>0)
		{						
			// Create Enemy
			Vector3 pos = boss.transform.localPosition;
	            enemy = PoolManager.Spawn("Enemy_01");
                enemy.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            enemy.GetComponent<EnemyAI>().ChangeHP(enemyWave*50);
            enemy.transform.localPosition = pos;

                GameState.GetEnemyObjList.Add(enemy);
                num--;
            
		}
        yield return null;
    }
}
