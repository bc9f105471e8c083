/*
 * Plays a one-shot area attack. PlayUpdate strikes and knocks back the enemies whose positions lie
 * inside this object's 2D collider, shows the effect and enables the sprite animation; Update
 * destroys the object once PlayAnimation reports b_playDone. The components are cached in Start,
 * so PlayUpdate must not run before Start.
 */
using UnityEngine;
using System.Collections;

public class RedRangeAttack2 : MonoBehaviour {

	
	PlayAnimation playAnimation;
	UISprite UIsprite;
	
	int spriteCount = 0;
	bool b_playAnimation = false;
	
	bool isDie = false;
	
	GameObject currentTarget;
	
	int attackDamage;
	float keepTime;
	public GameObject effect;
	
	bool playDone;
	
	// Use this for initialization
	void Start () {
		playDone = false;
		effect.SetActive(false);
		keepTime = 6.0f;
		
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -130;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(b_playAnimation)
			PlayAnimation();
	}
	
	public void PlayUpdate()
	{

		// RangeAttack sets playDone, so repeated PlayUpdate calls apply damage only once.
		if(playDone == false)
		{
			RangeAttack();
		}
		playAnimation.enabled = true;
		UIsprite.enabled = true;
		
		b_playAnimation = true;
	}
	
	void PlayAnimation()
	{
		if(playAnimation.b_playDone)
		{
			UIsprite.enabled = false;
			Destroy(gameObject);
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
			Vector2 temp;
			try
			{
				temp.x = GameState.GetEnemyObjList[i].transform.position.x;
				temp.y = GameState.GetEnemyObjList[i].transform.position.y;
			}
			catch
			{
				// If reading an entry's position throws, the loop stops and the later enemies are
				// not hit.
				break;
			}
			if(this.gameObject.collider2D.OverlapPoint(temp) == true)
			{
				currentTarget = GameState.GetEnemyObjList[i];
				currentTarget.GetComponent<EnemyAI>().Punch(250 + 50*PlayerPrefs.GetInt("Leval_r2"));
				// Damage is attackDamage times the Leval_r2 level plus attackDamage times
				// bonusDamage: level 2 with bonus 0.5 gives -260 + -65 = -325, and Punch gets 250
				// + 50*2 = 350.
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP((attackDamage*PlayerPrefs.GetInt("Leval_r2"))+attackDamage*GameState.bonusDamage);
			}	
		}
	}	
	
	/// <summary>
	/// Sets the shared bonusDamage to 0.5 for keepTime (6 s), then resets it to 0 and destroys this
	/// object.
	/// </summary>
	IEnumerator BonusDamage(){
		GameState.bonusDamagebool = true;
		GameState.bonusDamage = 0.5f;
		yield return new WaitForSeconds(keepTime);
		
		GameState.bonusDamagebool = false;
		GameState.bonusDamage = 0;
		yield return null;
		Destroy(gameObject);
	}
	
}
