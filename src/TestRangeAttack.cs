/*
 * Deals a fixed -10 through SetHP to each enemy in GameState's list whose position lies inside
 * this object's 2D collider when PlayUpdate is called, then shows the sprite animation; Update
 * destroys the object once UISpriteAnimation stops playing.
 */
using UnityEngine;

public class TestRangeAttack : MonoBehaviour {

	UISpriteAnimation UIAnimation;
	UISprite UIsprite;
	int spriteCount = 0;
	bool playAnimation = false;
	
	bool isDie = false;
	GameObject currentTarget;
	
	// Use this for initialization
	void Start () {
		UIAnimation = gameObject.GetComponent<UISpriteAnimation>();
		UIsprite = gameObject.GetComponent<UISprite>();
		spriteCount = UIsprite.atlas.spriteList.Count;
	}
	
	// Update is called once per frame
	void Update () {
		if(playAnimation)
			PlayAnimation();
	}
	
	public void PlayUpdate()
	{
		RangeAttack();
		UIsprite.enabled = true;
		UIAnimation.enabled = true;
		playAnimation = true;
	}
	
	void PlayAnimation()
	{
		if(UIAnimation.isPlaying == false)
		{
			Destroy(gameObject);
		}
	}
	
	
	public void CloseAnimation()
	{
		UIAnimation.enabled = false;
		UIsprite.enabled = false;
	}
	
	public void RangeAttack(){
		// Entries are read without a guard, so an exception here leaves PlayUpdate before the
		// sprite and animation are enabled.
		for(int i=0, imax=GameState.GetEnemyObjList.Count ; i<imax; i++)
		{
			Vector2 temp;
			temp.x = GameState.GetEnemyObjList[i].transform.position.x;
			temp.y = GameState.GetEnemyObjList[i].transform.position.y;
			
			if(this.gameObject.collider2D.OverlapPoint(temp) == true)
			{
				currentTarget = GameState.GetEnemyObjList[i];
				isDie = currentTarget.GetComponent<EnemyAI>().SetHP(-10);
			}	
		}
	}
}
