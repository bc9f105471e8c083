/*
 * Holds match state in statics plus a singleton, and drives the test gameplay loop. Awake sets the
 * instance, fresh object lists and the three state machines, and resets bonus and cooldown values;
 * Start resets endGame and monBlood and unloads unused assets every 5 seconds. The loop runs only
 * while the PlayerPrefs key GamePlayTest equals 2. Its first frame spawns monPlanet at the origin,
 * later frames update stateMachine and the factory cooldowns, and physics steps run UpdateFortAI
 * and UpdateEnemyAI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameState : MonoBehaviour {
	
	
	/// <summary>
	/// Set in Awake; GetInstance returns null until some GameState has woken.
	/// </summary>
	public static GameState gameState;

	public CreateStateMachine stateMachine;
	public PlanetStateMachine planetStateMachine;
	public EnemyStateMachine enemyStateMachine;
	

	public static GameState GetInstance
	{
		get { return gameState; }
	}
	
	
	static List<GameObject> gameObjList;
	static List<GameObject> enemyObjList;
	static List<GameObject> starObjList;
	static List<GameObject> touchObjList;
	
	/// <summary>
	/// Initialised only when the class is first loaded; Awake does not reset it, so its value
	/// carries across scenes.
	/// </summary>
	public static int money = 1000;
	
	public static List<GameObject> GetGameObjList
	{
		get { return gameObjList; }
	}
	
	public static List<GameObject> GetEnemyObjList
	{
		get { return enemyObjList; }
	}
	
	public static List<GameObject> GetStarObjList
	{
		get { return starObjList; }
	}
	
	public static List<GameObject> GetTouchObjList
	{
		get { return touchObjList; }
	}
	
	bool canAddEnemy;
	public static float changPlanetCD;
	
	public static float bonusDamage;
	public static bool changPlanetCDbool;
	public static bool bonusDamagebool;
	public static bool protection;
	
	public static float oriChangPlanetCD;
	
	public static int gameScore=0;
	public static int ageScore=0;

	public GameObject monPlanet;

	public static int monBlood;
	public static int lightningNum;
	public static int bulletNum;
	public static int bugNum;
	public static int bubbleNum;
	
	public static int killBoss;
	
	public static bool endGame;
	
	int gameSceneStage;
	
	public bool CanSpawnEnemy;
	public bool CanSpawnStar;
	public bool gameStart;
	
	public GameObject Enemy2;
	
	void Awake()
	{
		killBoss =0;
		bonusDamage = 0;
		oriChangPlanetCD = 1.0f;
		changPlanetCD = oriChangPlanetCD;
		gameState = this;
		gameObjList = new List<GameObject>();
		enemyObjList = new List<GameObject>();
		starObjList = new List<GameObject>();
		touchObjList = new List<GameObject>();
		stateMachine = new CreateStateMachine();
		planetStateMachine = new PlanetStateMachine();
		enemyStateMachine = new EnemyStateMachine();
	}
	
	// Use this for initialization
	void Start () {
		endGame=false;
		monBlood = 3;
		backGround = false;
		
		// The flag is stored in PlayerPrefs, so it persists after this scene; later GameState
		// instances keep running the loop unless other code changes the key.
		if(Application.loadedLevelName == "GamePlayTest")
		{
			PlayerPrefs.SetInt("GamePlayTest", 2);
		}
		InvokeRepeating("Clear", 0.0f, 5.0f);
	}
	public void Clear(){
		Resources.UnloadUnusedAssets();
	}
	
	public static bool backGround;
	
	// Update is called once per frame
	void Update () {
		//GamePlayTestScene
		if(PlayerPrefs.GetInt("GamePlayTest") == 2)
		{
			GamePlayTest();
		}
	}
	
	void FixedUpdate () {
				
		//GamePlayTestScene
		if(PlayerPrefs.GetInt("GamePlayTest") == 2)
		{
			GamePlayTest_fixed();
		}
	}
	void GamePlayTest()
	{
		if(!gameStart)
		{
			Instantiate(monPlanet, new Vector3(0, 0, 0), Quaternion.identity);
			gameStart = true;
			CanSpawnEnemy = true;
		}
		stateMachine.UpdateState();
		if(gameStart == true)
		{
			// A new WaitTime coroutine starts every frame; the first to finish, 3 seconds after
			// the loop begins, sets canAddEnemy, and from then on EnemyFactory's cooldown advances
			// each frame.
			StartCoroutine(WaitTime());
			if(canAddEnemy)
				EnemyFactory.GetInstance.UpdateCD();
			if(backGround == false)
			{
				backGround = true;
				
			}
			if(CanSpawnStar == true && endGame == false)
			{
				StarFactory.GetInstance.UpdateCD();
			}
			
		}
	}
	IEnumerator WaitTime()
	{
		yield return new WaitForSeconds(3f);
		canAddEnemy = true;
		yield return null;
	}
	void GamePlayTest_fixed()
	{
		if(gameStart == true)
		{
			if(endGame == false)
				planetStateMachine.UpdateFortAI();
			if(CanSpawnEnemy == true)
			{
				// Enemy AI stops only when monBlood is exactly 0; Start sets it to 3.
				if(monBlood != 0)
				{
					enemyStateMachine.UpdateEnemyAI();
				}
			}
		}
	}

}
