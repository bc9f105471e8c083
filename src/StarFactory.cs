/*
 * Every CD seconds drops one star at a random spawner, picking blue, red or yellow at random. A
 * star that would cover an enemy is destroyed and retried on a later frame; a placed star is
 * recorded in GameState.GetStarObjList. Awake sets the static instance.
 */
using UnityEngine;
using System.Collections;

public class StarFactory : MonoBehaviour 
{
	public static StarFactory starFactory = null;
	public static StarFactory GetInstance
	{
		get
		{
			return starFactory;
		}
	}
	
	public const float CD = 5.0f;	
	public const int starProduce = 1;
	
	public GameObject[] spawners;
	public float currentCD;
	
	public GameObject[] starPrefab;
	public GameObject star;

	void Awake()
	{
		starFactory = this;
	}
	
	void Start ()
	{
		currentCD = CD;	

        // The prefabs are loaded from Resources only when no array was assigned.
        if(starPrefab == null)
		{
			starPrefab = new GameObject[3];
			starPrefab[0] = Resources.Load("BlueStar") as GameObject;
			starPrefab[1] = Resources.Load("RedStar") as GameObject;
			starPrefab[2] = Resources.Load("YellowStar") as GameObject;
		}
	}
	
	public void UpdateCD()
	{
		currentCD += Time.deltaTime;
		
		if(currentCD >= CD)
		{
			currentCD = 0.0f;			
			StartCoroutine(CreateStar());
		}
	}
	
	IEnumerator CreateStar()
	{
        int number = spawners.Length;
        int num = starProduce;
        int spawnNum = 0;
		int starRandom = 0;
       
        while(num>0)
		{				
			// Create Star Random
			starRandom = Random.Range(0, 3);
			
			bool rangeInEnemy = false;
			
			// Create Star
			spawnNum = Random.Range(0, number);
		 	// Uses the spawner's world position, unlike EnemyFactory, which uses local positions.
		 	Vector3 pos = spawners[spawnNum].transform.position;
			star = Instantiate(starPrefab[starRandom], pos, Quaternion.identity) as GameObject;

			int count = GameState.GetEnemyObjList.Count;
			for(int i=0; i<count; i++)
			{
				Vector2 GetEnemyPosition;
        		GetEnemyPosition.x = GameState.GetEnemyObjList[i].transform.position.x;
        		GetEnemyPosition.y = GameState.GetEnemyObjList[i].transform.position.y;
				
				// A star whose collider covers an enemy is destroyed and retried elsewhere on the
				// next frame.
				if(star.collider2D.OverlapPoint(GetEnemyPosition))
				{
					rangeInEnemy = true;					
					Destroy(star);					
					break;
				}
			}
			
			if(rangeInEnemy)
			{
				yield return null;
			}
			else
			{
				GameState.GetStarObjList.Add(star);
				num--;
			}			
		}
        yield return null;
	}
}
