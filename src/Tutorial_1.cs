/*
 * Steps a tutorial by counting clicks in i: the first click shows img[0], the second fades it and
 * shows the planet and img[1]. Once the planet enters its Move state, i jumps to 20 so later
 * clicks no longer match those steps, and Enemy2 and StarY appear. A non-White attack state then
 * sets i to 30, fades img[2] and destroys Enemy after 1 s.
 */
using UnityEngine;

public class Tutorial_1: MonoBehaviour {
	public GameObject[] img = new GameObject[3];//需要在场景中设置
	public GameObject StarY;
	public GameObject Enemy;
	public EnemyAI enemyAI;//为了让一开始不会动
	public GameObject Enemy2;

	public GameObject Planet;
	public PlanetAI planetAI;

	private bool isMove;
	private int i = 0;
	void Start () {  
		enemyAI.isPlay = false;
		Planet.SetActive(false);
		StarY.SetActive(false);
        img[i].SetActive(false);

	}

	void Update () {
        //点击进入下一层
        if (isMove) { 
		}
		if(Input.GetMouseButtonDown(0)){
			i++;
		}

		// These steps run on every frame while i holds the value, not once per click.
		if (i == 1)
        {
            img[0].SetActive(true);
        }
		if (i == 2)
        {
            img[0].GetComponent<TweenAlpha>().PlayReverse();
			Planet.SetActive(true);
            img[1].SetActive(true);
		}
		
		if(planetAI.state == (int)PlanetStateMachine.ObjectStateEnum.Move){
			i = 20;//为了让第一次移动后不做操作;
			if(i == 20){
				img[1].GetComponent<TweenAlpha>().PlayReverse();
				if(Enemy2 != null){
					Enemy2.SetActive(true);
				}
				if( StarY != null){
					StarY.SetActive(true);
				}
			}
			//不移动攻击一下
			if(planetAI.planetAttackState != (int)PlanetStateMachine.PlanetAttackEnum.White){
				i = 30;
				if(i == 30){
					img[2].GetComponent<TweenAlpha>().PlayReverse();
					Destroy(Enemy.gameObject, 1);
				}
			}
		}
	}
}
