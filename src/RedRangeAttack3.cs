/*
 * Plays a one-shot area attack. PlayUpdate runs RangeAttack once, which enables the effect and
 * strikes enemies from GameState's enemy list, then enables the sprite animation; Update destroys
 * the object when PlayAnimation reports b_playDone. Start caches the components that PlayUpdate
 * uses, so it must run first.
 */
using UnityEngine;
using System.Collections;

public class RedRangeAttack3 : MonoBehaviour {

	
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

		// RangeAttack sets playDone, so later PlayUpdate calls only re-enable the sprite and
		// animation.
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
			currentTarget = GameState.GetEnemyObjList[i];
			currentTarget.GetComponent<EnemyAI>().Punch(300);
			Vector2 temp;
			try
			{
				temp.x = GameState.GetEnemyObjList[i].transform.position.x;
				temp.y = GameState.GetEnemyObjList[i].transform.position.y;
			}
			catch
			{
				// A position read that throws ends the loop, and the enemies after it are left
				// untouched.
				break;
			}
			if(this.gameObject.collider2D.OverlapPoint(temp) == true)
			{
				currentTarget = GameState.GetEnemyObjList[i];
				currentTarget.GetComponent<EnemyAI>().Punch(300 + 50*PlayerPrefs.GetInt("Leval_r3"));
				// With Leval_r3 at 1 and bonusDamage 1.0, SetHP gets -130 + -130 = -260, and
				// enemies inside the collider get Punch(300 + 50) = Punch(350).
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP((attackDamage*PlayerPrefs.GetInt("Leval_r3"))+attackDamage*GameState.bonusDamage);
			}	
		}
	}	
	
	/// <summary>
	/// Sets the shared bonusDamage to 1.0 for keepTime (6 s), which adds one more attackDamage to
	/// each hit computed in that time, then resets it to 0 and destroys this object.
	/// </summary>
	IEnumerator BonusDamage(){
		GameState.bonusDamagebool = true;
		GameState.bonusDamage = 1.0f;
		yield return new WaitForSeconds(keepTime);
		
		GameState.bonusDamagebool = false;
		GameState.bonusDamage = 0;
		yield return null;
		Destroy(gameObject);
	}
	
}
