/*
 * Plays a one-shot area attack. PlayUpdate runs RangeAttack once; it shows the effect and, for
 * each enemy whose position lies inside this object's 2D collider, calls ConfusionMove and lowers
 * HP. PlayUpdate then enables the sprite animation, and 0.8 s after PlayAnimation reports done the
 * object is destroyed. Start caches the components and must run first.
 */
using UnityEngine;

public class YellowRangeAttack : MonoBehaviour {

	
	PlayAnimation playAnimation;
	UISprite UIsprite;
	
	int spriteCount = 0;
	bool b_playAnimation = false;
	
	bool isDie = false;
	
	GameObject currentTarget;
	
	int attackDamage;
	public GameObject effect;
	
	bool playDone = false;
	// Use this for initialization
	void Start () {
		playDone = false;
		effect.SetActive(false);
		
		playAnimation = gameObject.GetComponent<PlayAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
		attackDamage = -80;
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
				// A position read that throws stops the loop, so the remaining enemies are
				// skipped.
				break;
			}
			if(this.gameObject.collider2D.OverlapPoint(temp) == true)
			{
				currentTarget = GameState.GetEnemyObjList[i];
				currentTarget.GetComponent<EnemyAI>().ConfusionMove();
				// With Leval_y1 at 3 and bonusDamage 0, SetHP gets -80*3 = -240; at level 0 only
				// the bonus term applies.
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP((attackDamage*PlayerPrefs.GetInt("Leval_y1"))+attackDamage*GameState.bonusDamage);
			}	
		}
	}
	
}
