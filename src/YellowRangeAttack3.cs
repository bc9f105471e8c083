/*
 * Plays a one-shot area attack on GameState's enemy list: RangeAttack calls ConfusionMove and
 * applies damage, then the sprite animation plays and the object is destroyed 0.8 s after it
 * reports done. Start caches the components and resets playDone, so PlayUpdate must follow Start;
 * playDone keeps the attack to a single run.
 */
using UnityEngine;
using System.Collections;

public class YellowRangeAttack3 : MonoBehaviour {

	
	PlayAnimation playAnimation;
	UISprite UIsprite;
	
	int spriteCount = 0;
	bool b_playAnimation = false;
	
	bool isDie = false;
	
	GameObject currentTarget;
	
	int attackDamage;
	float keepTime;
	public GameObject effect;
	
	bool playDone = false;
	// Use this for initialization
	void Start () {
		playDone = false;
		effect.SetActive(false);
		
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -160;
		keepTime = 3.0f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(b_playAnimation)
			PlayAnimation();
	}
	
	public void PlayUpdate()
	{
		if(playDone == false)
		{
			RangeAttack();
		}
		UIsprite.enabled = true;
		playAnimation.enabled = true;
		b_playAnimation = true;
	}
	
	void PlayAnimation()
	{
		if(playAnimation.b_playDone)
		{
			UIsprite.enabled = false;
			Destroy (gameObject,0.8f);
		}
	}
	
	public void CloseAnimation()
	{
		UIsprite.enabled = false;
	}
	
	public void RangeAttack(){
		playDone = true;
		
		effect.SetActive(true);
		
		for(int i=0, imax=GameState.GetEnemyObjList.Count ; i<imax; i++)
		{
			currentTarget = GameState.GetEnemyObjList[i];
			currentTarget.GetComponent<EnemyAI>().ConfusionMove();
			Vector2 temp;
			try
			{
				temp.x = GameState.GetEnemyObjList[i].transform.position.x;
				temp.y = GameState.GetEnemyObjList[i].transform.position.y;
			}
			catch
			{
				// A position read that throws ends the loop, so later enemies get neither
				// confusion nor damage.
				break;
			}
			if(this.gameObject.collider2D.OverlapPoint(temp) == true)
			{
				currentTarget = GameState.GetEnemyObjList[i];
				currentTarget.GetComponent<EnemyAI>().ConfusionMove();
				// With Leval_y3 at 1 and bonusDamage 0, SetHP receives -160; with bonusDamage 1.0
				// it receives -320.
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP((attackDamage*PlayerPrefs.GetInt("Leval_y3"))+attackDamage*GameState.bonusDamage);
			}	
		}
	}	
	/// <summary>
	/// Holds GameState.protection true for keepTime (3 s), then clears it and destroys this object.
	/// </summary>
	IEnumerator Protection(){
		GameState.protection = true;
		
		yield return new WaitForSeconds(keepTime);
		GameState.protection = false;
		yield return null;
		Destroy(gameObject);
	}
	
}
