/*
 * Controls a planet sprite that orbits GameState's monPlanet and switches between colour forms,
 * each stored as a number in planetAttackState. Start registers the planet in
 * GameState.GetGameObjList and calls ChangeWhite. ChangeWhite plays a 24-frame change effect and,
 * after f_changeTime times GameState.changPlanetCD seconds, switches the planet at random to the
 * red, blue or yellow form. Each Change method first runs ChangeEnum, which spawns the evolution
 * effect as a child, sets state to 3 and raises level, then sets the sprite and the form number.
 * Move and every *_Attack method only call PlanetRoteate.
 */
using UnityEngine;
using System.Collections;

public class PlanetAI : MonoBehaviour {

	public AudioSource audioSource;
	
    public GameObject point;                                                //人物点击产生的特效光点
	private float StartTime;
	
    public GameObject outRing;                                              //人物周围形成光环特效
    private GameObject currentTarget;                                    //该区域内，离行星最近的物体对象
    private float cd;
    private bool isDie;
    private float randomRotate;
	
    public byte state { get; set; }									        //应该是有四个， Idle Attack Move 	
    public byte planetAttackState { get; set; }                             // PlanetAttackState表示行星的类型（应该有16种）

    public float vision = 1f;                                               //用于计算距离<vision时攻击（vision有游戏中的量单位转换而来）
    public float attackSpeed = 1.2f;                                        //攻击频率
    public float rotateSpeed = 15f;                                         //转动速率	
	
	private float CDtime = 0.6f;
    private float power = 100f;
	
    //数字变化
    public int level;                                                       //星球等级		
    private int killEnemy;
	
    public float changeCD;
    public string change_str;
    public GameObject change_W;
    public UISprite planetSprite;
    public GameObject evolution;
    public GameObject uiroot;
    public Sprite[] planetImgArray;
	
	public void Awake()
	{
		
	}
	
	//星球初始值
	public void Start()
	{
		StartTime = Time.time;

        planetSprite.spriteName = "PN_Complete";
        GameState.GetGameObjList.Add (gameObject);
        rotateSpeed = 15f;
        level = 0;
        // Random.Range(int, int) excludes its maximum, so randomRotate is 0 or 1, and
        // PlanetRoteate treats both values the same way.
        randomRotate = Random.Range(0, 2);
        // state is a raw byte: Start sets it to 2 and ChangeEnum sets it to 3.
        state = 2;
        planetAttackState = 0;
        // With f_changeTime 0 the delay is zero, so the first random colour arrives almost at once
        // and leaves level at 1 (reset to 0, then raised by ChangeEnum).
        ChangeWhite(0);
	}
	
	//星球的Move模式
	private void Update()
	{
        // Key 1 acts only while the game has not ended and the planet is white, and all three
        // random picks (1 to 3) call ChangeYellow. Key 2 calls ChangeYellow from any form and does
        // not check GameState.endGame.
        if (Input.GetKeyDown(KeyCode.Alpha1) && !GameState.endGame)
        {
            if(planetAttackState == 0)
            {
                int pick = Random.Range(1, 4);
                if (pick == 1)
                {
                    ChangeYellow();
                }
                if (pick == 2)
                {
                    ChangeYellow();
                }
                if (pick == 3)
                {
                    ChangeYellow();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            ChangeYellow();
        }
    }

	//星球的常态

    public void White_Attack()
    {
        PlanetRoteate();
    }
    public void Red_Attack()
    {
        PlanetRoteate();
    }
    public void Blue_Attack()
    {
        PlanetRoteate();
    }
    public void Yellow_Attack()
    {
        PlanetRoteate();
    }
    
    #region
    public void Green_Attack()//绿色的planet
	{
        PlanetRoteate();
	}
	
	public void Orange_Attack()//橙色泡泡
	{
        PlanetRoteate();
	}
	
	public void Purple_Attack()//紫色的贝壳
	{
        PlanetRoteate();
	}
	
	public void BluePurple_Attack()//蓝色和紫色混合的毒瘴
	{
        PlanetRoteate();
	}
	
	public void BlueGreen_Attack()//浅绿色Bug
	{
        PlanetRoteate();
	}
	public void RedOrange_Attack()//橙色和红色混合冰冻效果
	{
        PlanetRoteate();
	}
	
	public void RedPurple_Attack()//紫色和红色混合狂暴效果
	{
        PlanetRoteate();
	}
	
	public void YellowGreen_Attack()//绿色和黄色混合治愈效果
	{
        PlanetRoteate();
	}
	
	public void YellowOrange_Attack()//橙色和黄色混合雷电效果
	{
        PlanetRoteate();
	}
	#endregion

	//星球的空模式，用于关卡胜利后
	public void Idle()
	{
		//current Planet
        Collider2D collider = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint (Input.mousePosition), 1 << LayerMask.NameToLayer("NGUI"));
        //判断是否为当前星球
        if (collider != null && collider == gameObject.collider2D)
        {
        }
	}
	
	//星球的行为模式
	public void Move()
	{
		PlanetRoteate();
	}
	
	public void PlanetRoteate()
	{
		if(randomRotate == 0f)
        {
            // Each call turns the planet by deltaTime*rotateSpeed + power/700 degrees. At 60 fps
            // with rotateSpeed 15 and power 100 that is 0.25 + 0.143, about 0.39 degrees. The
            // power term does not scale with frame time, so the orbit is faster at higher frame
            // rates.
            gameObject.transform.RotateAround(GameState.GetInstance.monPlanet.transform.position, new Vector3(0, 0, -1), Time.deltaTime * rotateSpeed + power / 700);
        }
        if (randomRotate == 1)
        {
            gameObject.transform.RotateAround(GameState.GetInstance.monPlanet.transform.position, new Vector3(0, 0, -1), Time.deltaTime * rotateSpeed + power / 700);
        }
	}

	//收集星球数量
	public void SetKillEnemy(int enemy)
    {
        // killEnemy is never reset here, so once it reaches 2 every later call adds a level. Three
        // calls of 1 give totals 1, 2 and 3, raising level on the second and third.
        killEnemy += enemy;
        if (killEnemy >= 2)
        {
            level += 1;
        }
    }
	
	#region

    #region
    //星球变红
    public void ChangeRed()
    {
        ChangeEnum();
        planetSprite.spriteName = "PF-1_Complete";
        // Red forms use 1 to 3, blue 4 to 6, yellow 7 to 9, and the other Change methods use 10 to
        // 18, with no value shared. ChangeRainbow sets no number and keeps the previous one.
        planetAttackState = 1;
    }

    public void ChangeRed2()
    {
        ChangeEnum();
        planetSprite.spriteName = "PF-2_Complete";
        planetAttackState = 2;
    }

    public void ChangeRed3()
    {
        ChangeEnum();
        planetSprite.spriteName = "PF-3_Complete";
        planetAttackState = 3;
    }

    public void ChangeBlue()
    {
        ChangeEnum();
        planetSprite.spriteName = "PD-1_Complete";
        planetAttackState = 4;
    }

    public void ChangeBlue2()
    {
        ChangeEnum();
        planetSprite.spriteName = "PD-2_Complete";
        planetAttackState = 5;
    }

    public void ChangeBlue3()
    {
        ChangeEnum();
        planetSprite.spriteName = "PD-3_Complete";
        planetAttackState = 6;
    }

    public void ChangeYellow()
    {
        ChangeEnum();
        planetSprite.spriteName = "PL-1_Complete";
        planetAttackState = 7;
    }

    public void ChangeYellow2()
    {
        ChangeEnum();
        planetSprite.spriteName = "PL-2_Complete";
        planetAttackState = 8;
    }

    public void ChangeYellow3()
    {
        ChangeEnum();
        planetSprite.spriteName = "PL-3_Complete";
        planetAttackState = 9;
    }


    public void ChangePurple()
    {
        ChangeEnum();
        planetSprite.spriteName = "PT_Complete";
        planetAttackState = 14;
    }

    public void ChangeGreen()
    {
        ChangeEnum();
        planetSprite.spriteName = "PE_Complete";
        planetAttackState = 17;
    }

    public void ChangeOrange()
    {
        ChangeEnum();
        planetSprite.spriteName = "PB_Complete";
        planetAttackState = 11;
    }

    public void ChangeBlueGreen()
    {
        ChangeEnum();
        planetSprite.spriteName = "PS_Complete";
        planetAttackState = 16;
    }

    public void ChangeYellowGreen()
    {
        ChangeEnum();
        planetSprite.spriteName = "PG_Complete";
        planetAttackState = 18;
    }

    public void ChangeRedPurple()
    {
        ChangeEnum();
        planetSprite.spriteName = "PO_Complete";
        planetAttackState = 13;
    }

    public void ChangeBluePurple()
    {
        ChangeEnum();

        planetSprite.spriteName = "PBB_Complete";
        planetAttackState = 15;


    }

    public void ChangeRedOrange()
    {
        ChangeEnum();
        planetSprite.spriteName = "PC_Complete";
        planetAttackState = 12;
    }

    public void ChangeYellowOrange()
    {
        ChangeEnum();
        planetSprite.spriteName = "PP_Complete";
        planetAttackState = 10;
    }

    //变彩色
    public void ChangeRainbow()
    {
        ChangeEnum();
        planetSprite.spriteName = "P3_Complete";
    }
    #endregion

    private void ChangeEnum()
    {
        // A new evolution child is added on every change and is not removed here. level rises once
        // per change, so starting from white, ChangeRed followed by ChangeRed2 gives level 2.
        NGUITools.AddChild(gameObject,evolution);
        state=3;
        rotateSpeed = 15f;
        level += 1;
        
    }
	#endregion

    //变白色用于攻击状态改变
    #region
    public void ChangeWhite(float f_changeTime)
    {

        // change_str must be set before ChangeEffect starts, because the coroutine reads it on
        // every frame it shows.
        change_str = "stand_000";

        StartCoroutine(ChangeEffect(change_W));


        planetSprite.spriteName = "PN_Complete";
        planetAttackState = 0;

        rotateSpeed = 15;

        level = 0;

        // Any earlier ChangePlanet coroutine is not stopped, so calling this twice before the
        // delay ends lets both random changes happen.
        StartCoroutine(ChangePlanet(f_changeTime));
    }

    IEnumerator ChangeEffect(GameObject g)
    {
        g.SetActive(true);
        // Shows 24 frames at 0.02 s each, about 0.48 s, then returns to frame 0 and hides the
        // effect object.
        for (int i = 0; i < 24; i++)
        {
            g.GetComponent<UISprite>().spriteName = change_str + i;
            yield return new WaitForSeconds(0.02f);
        }
        g.GetComponent<UISprite>().spriteName = change_str + 0;
        g.SetActive(false);
        yield return null;
    }

    //changeTime是cd   
    IEnumerator ChangePlanet(float f_changeTime)
    {
        changeCD = GameState.changPlanetCD;
    	// The delay is f_changeTime times GameState.changPlanetCD, read when the coroutine starts;
    	// for example, 2 and 5 give 10 s. The pick of 1 to 3 (maximum excluded) then chooses red,
    	// blue or yellow with equal chance.
    	yield return new WaitForSeconds(f_changeTime*changeCD);
    	int i = Random.Range(1, 4);
    	
    	if (i == 1)
    	{
    		ChangeRed();
    	}
    	if (i == 2)
    	{
    		ChangeBlue();
    	}
    	if (i == 3)
    	{
    		ChangeYellow();
    	}
    	yield return null;
    }
    #endregion
}
