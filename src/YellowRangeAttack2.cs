/*
 * Plays a one-shot area attack that confuses and damages the enemies whose positions lie in this
 * object's 2D collider. It then shows its sprite animation and destroys the object 0.8 s after the
 * animation reports done. PlayUpdate needs the components cached in Start and, through playDone,
 * applies the attack only once. Protection holds the shared GameState.protection flag for
 * keepTime.
 */
using UnityEngine;
using System.Collections;

public class YellowRangeAttack2 : MonoBehaviour {

	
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
		keepTime = 2.0f;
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
			Vector2 temp;
			try
			{
				temp.x = GameState.GetEnemyObjList[i].transform.position.x;
				temp.y = GameState.GetEnemyObjList[i].transform.position.y;
			}
			catch
			{
				// An exception while reading a position ends the loop early.
				break;
			}
			if(this.gameObject.collider2D.OverlapPoint(temp) == true)
			{
				currentTarget = GameState.GetEnemyObjList[i];
				currentTarget.GetComponent<EnemyAI>().ConfusionMove();
				// Level 2 of Leval_y2 with bonusDamage 0.5 gives -160*2 + -160*0.5 = -320 - 80 =
				// -400.
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP((attackDamage*PlayerPrefs.GetInt("Leval_y2"))+attackDamage*GameState.bonusDamage);
			}	
		}
	}	
	/// <summary>
	/// Keeps GameState.protection true for keepTime (2 s), then clears it and destroys this object.
	/// </summary>
	IEnumerator Protection(){
		GameState.protection = true;
		
		yield return new WaitForSeconds(keepTime);
		GameState.protection = false;
		yield return null;
		Destroy(gameObject);
	}
	
}
