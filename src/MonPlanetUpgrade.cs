/*
 * Turns an end-of-round score into experience for a saved level. Start loads level and experience
 * from PlayerPrefs and sets the cost of the next level; Update shows both on labels and, once the
 * score is ready, runs AddExp, which counts points in one at a time, levels up, grants skill
 * points and then saves. The static flags endCalculation and levelDown are reset in Start and set
 * here for other classes to read.
 */
using UnityEngine;
using System.Collections;

public class MonPlanetUpgrade : MonoBehaviour {
    private int monLevel;
    private int monExp;
    private int monMaxExp;
    private int getExp;
    public static bool endCalculation;
    public UISprite sprite_monTexture;
    public UILabel lebel_monLevel;
    public UILabel lebel_monExp;
    
    public static bool levelDown;
	// Use this for initialization
	void Start () {
        endCalculation = false;
        levelDown = false;
        
        // GetInt returns 0 for a missing key, so a fresh save starts at level 0 with 0 experience,
        // which ChangeMaxExp's default case prices at 7000.
        monLevel = PlayerPrefs.GetInt("MonLevel");
        monExp = PlayerPrefs.GetInt("MonEXP");

        // Levels above 30 cost as much as level 30.
        ChangeMaxExp();
	}
	
	// Update is called once per frame
	void Update () {

        lebel_monLevel.text = string.Empty + monLevel;
        lebel_monExp.text = string.Empty + monExp + "/" + monMaxExp;

        // Clearing scoreDown right after starting the coroutine keeps it from being started again
        // on the next frame.
        if (GameState.monBlood == 0 && CalculationScore.scoreDown)
        {
            
            getExp = CalculationScore.endScore;                

            StartCoroutine(AddExp());

            CalculationScore.scoreDown = false;
        }
	}

    private IEnumerator AddExp()
    {
        // At level 55 or above no experience is added, nothing is saved and levelDown stays false.
        if (monLevel < 55)
        {
            while (getExp > 0)    // 각성몹 경험치 들어가는 수치
            {
                // A click sets endCalculation, after which the loop stops waiting, so the
                // remaining points are added within that frame.
                if (Input.GetMouseButtonDown(0))
                {
                    endCalculation = true;                    
                }
    
                getExp--;
                monExp++;
                
                // Experience rises one point at a time, so it meets monMaxExp exactly and no
                // surplus is lost: at level 1 with 190 exp and 30 gained, ten points reach 200,
                // exp resets to 0 at level 2, and the last 20 leave 20/250.
                if (monExp >= monMaxExp)
                {
                    monExp = 0;
                    AddLevel();
                }
                if (!endCalculation)
                {
                    // Each point takes at least 0.03 s, so 100 points take about 3 s unless a
                    // click skips the wait.
                    yield return new WaitForSeconds(0.03f);
                }
            }
            endCalculation = true;
    
            PlayerPrefs.SetInt("MonLevel", monLevel);
            PlayerPrefs.SetInt("MonEXP", monExp);
            levelDown = true;
        }
        yield return null;
    }

    private void AddLevel()
    {
        monLevel++;
        ChangeMaxExp();

        // Each level-up adds one to the stored SkillPoint count.
        int skillPoint = PlayerPrefs.GetInt("SkillPoint");
        PlayerPrefs.SetInt("SkillPoint", skillPoint + 1);
    }
    
    /// <summary>
    /// The cost grows in steps, for example 200 at level 1, 1000 at 12 and 7000 from 30 on.
    /// </summary>
    private void ChangeMaxExp()
    {
        switch (monLevel)
        {
            case 1:
                monMaxExp = 200;
                break;
            case 2:
                monMaxExp = 250;
                break;
            case 3:
                monMaxExp = 300;
                break;
            case 4:
                monMaxExp = 350;
                break;
            case 5:
                monMaxExp = 400;
                break;
            case 6:
                monMaxExp = 450;
                break;
            case 7:
                monMaxExp = 500;
                break;
            case 8:
                monMaxExp = 600;
                break;
            case 9:
                monMaxExp = 700;
                break;
            case 10:
                monMaxExp = 800;
                break;
            case 11:
                monMaxExp = 900;
                break;
            case 12:
                monMaxExp = 1000;
                break;
            case 13:
                monMaxExp = 1200;
                break;
            case 14:
                monMaxExp = 1400;
                break;
            case 15:
                monMaxExp = 1600;
                break;
            case 16:
                monMaxExp = 1800;
                break;
            case 17:
                monMaxExp = 2000;
                break;
            case 18:
                monMaxExp = 2300;
                break;
            case 19:
                monMaxExp = 2600;
                break;
            case 20:
                monMaxExp = 2900;
                break;
            case 21:
                monMaxExp = 3100;
                break;
            case 22:
                monMaxExp = 3500;
                break;
            case 23:                
                monMaxExp = 3900;
                break;             
            case 24:                
                monMaxExp = 4400;
                break;
            case 25:                
                monMaxExp = 4800;
                break;
            case 26:                
                monMaxExp = 5200;
                break;
            case 27:                
                monMaxExp = 5500;
                break;
            case 28:                
                monMaxExp = 6000;
                break;
            case 29:                
                monMaxExp = 6500;
                break;
            case 30:                
            default:
                monMaxExp = 7000;
                break;
        }
    }
}
