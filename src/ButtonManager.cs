/*
 * Polls the mouse and the Escape key every frame and turns clicks on colliders in the NGUI layer
 * into menu actions. A press on an object carrying a TweenScale plays its tweens forward. The
 * release plays them back and passes the collider under the pointer to BtnList, which matches its
 * GameObject name to play a click sound, load a scene, quit, or store a planet selection in the
 * static btnName. Upgrade later reads btnName to spend one SkillPoint on raising the matching
 * Leval_ key in PlayerPrefs, up to 3. Escape walks back through scenes via BackScene.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
	/// <summary>
	/// TweenScale of the most recently pressed button; the release branch reverses it whenever
	/// isTouch is set.
	/// </summary>
	TweenScale tScale;
	/// <summary>
	/// Replaced only when the pressed object has its own TweenColor, so it can still hold the
	/// component from an earlier press.
	/// </summary>
	TweenColor tColor;
	/// <summary>
	/// True from a press on a TweenScale object until the next release, or until the next press,
	/// which only clears it.
	/// </summary>
	bool isTouch;
	/// <summary>
	/// Planet choice from the last Select_ click, read by Upgrade. Being static, it is shared by
	/// every instance and survives scene loads.
	/// </summary>
	public static string btnName;
	bool btn_upgrade;
	/// <summary>
	/// Scratch value for the new level that Upgrade writes back to PlayerPrefs.
	/// </summary>
	int levelChange;
	/// <summary>
	/// Scratch value for the reduced SkillPoint total that Upgrade writes back.
	/// </summary>
	int mySkillPoint;
    /// <summary>
    /// Inspector toggle. When it is set, Awake wipes every saved key, including SkillPoint, the
    /// Leval_ levels and PlayGameNum, before any Start runs.
    /// </summary>
    public bool DeleteAllPlayerPrefs;	

    void Awake()
    {
        if (DeleteAllPlayerPrefs)
        {
            PlayerPrefs.DeleteAll();
        }
    }

	void Start () 
	{
		btn_upgrade = false;
		isTouch = false;
		// Clears the loading target. Btn_Start, Btn_RePlay and Btn_ToSelect each set it again
		// right before they load LoadingScene.
		Global.GetInstance().loadName = string.Empty;
	}
	
	void Update () 
	{
		// Input is polled here every frame rather than through NGUI event callbacks.
		OnClick();
	}
	
	public void OnClick()
	{
		// Escape goes through the same path as Btn_Back but plays no click sound.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			BackScene();
		}
		
		if(Input.GetMouseButtonDown(0))	
		{			
			// A press that comes while isTouch is still set only clears the flag, so that press
			// starts no tween.
			if(!isTouch)
			{										
				Vector3 worldMousePos = Input.mousePosition;				
				worldMousePos.z = -Camera.main.transform.position.z; 		
				worldMousePos = Camera.main.ScreenToWorldPoint(worldMousePos);
				worldMousePos.z = 0.0f; 									
					
				// Only colliders on the NGUI layer are hit; the mask is one bit taken from the
				// layer index, e.g. layer 8 gives 1<<8 = 256.
				Collider2D col = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<LayerMask.NameToLayer("NGUI"));
				CheckBtn(col);				
			}
			else
			{
				isTouch = false;
			}
		}
		
		// Actions fire on release, not on press, and use whatever collider is under the pointer at
		// that moment. Pressing one button and releasing over another triggers the second one.
		if(Input.GetMouseButtonUp(0))
		{						
			// Reverses the press tweens taken in CheckBtn; tScale is set whenever isTouch is, tColor
			// only once a button with a TweenColor has been pressed.
			if(isTouch)
			{
				isTouch = false;
					
				tScale.PlayReverse();			
				if(tColor != null)
				{
					tColor.PlayReverse();
				}
			}
		
			Vector3 worldMousePos = Input.mousePosition;				
			worldMousePos.z = -Camera.main.transform.position.z; 		
			worldMousePos = Camera.main.ScreenToWorldPoint(worldMousePos);
			worldMousePos.z = 0.0f; 									
				
			Collider2D col = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<LayerMask.NameToLayer("NGUI"));
			// Release dispatches by name even if no press tween was started, so objects without a
			// TweenScale still act as buttons.
			BtnList(col);
		}		
	}	
	
	/// <summary>
	/// Only an object with a TweenScale starts a press. The tweens play forward only when both
	/// tScale and tColor are set, and any exception inside the block is swallowed.
	/// </summary>
	void CheckBtn(Collider2D hit)
	{
		if(hit != null && hit.GetComponent<TweenScale>() != null)
		{
			try
			{
				if(hit.gameObject.GetComponent<TweenScale>() != null)
				{
					tScale = hit.gameObject.GetComponent<TweenScale>();
				}
						
				if(hit.gameObject.GetComponent<TweenColor>() != null)
				{
					tColor = hit.gameObject.GetComponent<TweenColor>();
				}				
			
				// Set even when the forward tweens were not played, so the release still calls
				// PlayReverse on tScale.
				isTouch = true;
			
				if(tScale != null && tColor != null)
				{
					tScale.PlayForward();			
					tColor.PlayForward();			
				}
			}
			catch{}			
		}
		else 
		return;
	}
	
	/// <summary>
	/// Matches the hit object's GameObject name exactly; a null hit or an unlisted name does
	/// nothing. Navigation buttons play ClickFX through this object's audio source, while Select_
	/// entries play no sound.
	/// </summary>
	void BtnList(Collider2D hit)
	{
		if(hit != null)
		{
			string name = hit.name;
			switch(name)
			{
				case "Btn_Star": 
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					Application.LoadLevel("SelectScene");
				break;
				
				case "Btn_UpgradePlanet":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					Upgrade();
				break;

				case "Btn_Back":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					BackScene();
				break;
				
				case "Btn_Start":
					// Counts started games. GetInt returns 0 for a missing key, so the first start
					// stores 1.
					int num = PlayerPrefs.GetInt("PlayGameNum") + 1;
					PlayerPrefs.SetInt("PlayGameNum", num);
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					// GameState.endGame is raised and loadName set before LoadingScene is loaded,
					// so it can read which scene to go to next.
					GameState.endGame = true;
					Global.GetInstance().loadName = "GamePlayTest";
					Application.LoadLevel("LoadingScene");
				break;
			
				case "Btn_Upgrade":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					Application.LoadLevel("UpgradeScene");
				break;
				
				case "Btn_Shop":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
				break;
				
				case "Btn_Tutorial":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					Application.LoadLevel("TurorialScene");
				break;
				
				case "Btn_Achievement":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					Application.LoadLevel("AchievementScene");
				break;
				
				case "Btn_Credits":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					Application.LoadLevel("CreditsScene");
				break;
				
				case "Btn_Exit":
					audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
					Application.Quit();
				break;
				
				case "Btn_RePlay":
					// Btn_RePlay and Btn_ToSelect are ignored until
					// MonPlanetUpgrade.endCalculation is true.
					if(MonPlanetUpgrade.endCalculation)
					{
						audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
						Global.GetInstance().loadName = "GamePlayTest";
						Application.LoadLevel("LoadingScene");			
					}
				break;
				
				case "Btn_ToSelect":
					if(MonPlanetUpgrade.endCalculation)
					{
						audio.PlayOneShot(GlobalSave.GetInstance.ClickFX);
						Global.GetInstance().loadName = "SelectScene";
						Application.LoadLevel("LoadingScene");						
					}
				break;
				
				// Select_ entries only record the choice; the upgrade itself happens on a later
				// Btn_UpgradePlanet release.
				case "Select_b1":
					btnName = "Select_b1";
				break;
				
				case "Select_r1":
					btnName = "Select_r1";
				break;
				
				case "Select_y1":
					btnName = "Select_y1";
				break;
				
				case "Select_b2":
					btnName = "Select_b2";
				break;
				
				case "Select_r2":
					btnName = "Select_r2";
				break;
				
				case "Select_y2":
					btnName = "Select_y2";
				break;
				
				case "Select_orange":
					btnName = "Select_orange";
				break;
				
				case "Select_green":
					btnName = "Select_green";
				break;
				
				case "Select_purple":
					btnName = "Select_purple";
				break;
				
				case "Select_b3":
					btnName = "Select_b3";
				break;
				
				case "Select_r3":
					btnName = "Select_r3";
				break;
				
				case "Select_y3":
					btnName = "Select_y3";
				break;
				
				case "Select_pb":
					btnName = "Select_pb";
				break;
				
				case "Select_pr":
					btnName = "Select_pr";
				break;
				
				case "Select_or":
					btnName = "Select_or";
				break;
				
				case "Select_oy":
					btnName = "Select_oy";
				break;
				
				case "Select_gb":
					btnName = "Select_gb";
				break;
				
				case "Select_gy":
					btnName = "Select_gy";
				break;				
			}
		}
	}	
	
	public void OnPress()
	{
		
	}
	
	/// <summary>
	/// Maps the loaded scene to the one before it: StartScene quits, and any scene not listed, such
	/// as LoadingScene or TurorialScene, ignores the call.
	/// </summary>
	public void BackScene()
	{		
		string scene = Application.loadedLevelName;		
		switch(scene)
		{
			case "SelectScene":
				Application.LoadLevel("StartScene"); 
			break;
				
			case "GamePlayTest":
				Application.LoadLevel("SelectScene"); 
			break;
				
			case "UpgradeScene":
				Application.LoadLevel("SelectScene"); 
			break;			
			
			case "AchievementScene":
				Application.LoadLevel("SelectScene"); 
			break;			
			
			case "CreditsScene":
				Application.LoadLevel("SelectScene"); 
			break;
			
			case "StartScene":
				Application.Quit();
			break;		
		}		
	}
	
	/// <summary>
	/// Each Select_x choice maps to the PlayerPrefs key Leval_x. A level goes up by one only while
	/// it is below 3 and at least one SkillPoint remains. Example: SkillPoint 2 and Leval_r1 2
	/// become SkillPoint 1 and Leval_r1 3; a further press changes nothing. A null or unknown
	/// btnName matches no case and nothing happens.
	/// </summary>
	public void Upgrade()
	{
		switch(btnName)
		{
			case "Select_b1":
				if(PlayerPrefs.GetInt("Leval_b1") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					// Both values are read fresh from PlayerPrefs here, so other scripts' writes
					// to these keys are taken into account.
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_b1")+1;
					PlayerPrefs.SetInt("Leval_b1", levelChange);
				}			
			break;
			
			case "Select_r1":
				if(PlayerPrefs.GetInt("Leval_r1") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_r1")+1;
					PlayerPrefs.SetInt("Leval_r1", levelChange);
				}
			break;
			
			case "Select_y1":
				if(PlayerPrefs.GetInt("Leval_y1") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_y1")+1;
					PlayerPrefs.SetInt("Leval_y1", levelChange);
				}
			break;
			
			case "Select_b2":
				if(PlayerPrefs.GetInt("Leval_b2") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_b2")+1;
					PlayerPrefs.SetInt("Leval_b2", levelChange);
				}
			break;
			
			case "Select_r2":
				if(PlayerPrefs.GetInt("Leval_r2") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_r2")+1;
					PlayerPrefs.SetInt("Leval_r2", levelChange);
				}
			break;
			
			case "Select_y2":
				if(PlayerPrefs.GetInt("Leval_y2") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_y2")+1;
					PlayerPrefs.SetInt("Leval_y2", levelChange);
				}
			break;
			
			case "Select_orange":
				if(PlayerPrefs.GetInt("Leval_orange") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_orange")+1;
					PlayerPrefs.SetInt("Leval_orange", levelChange);
				}
			break;
		
			case "Select_green":
				if(PlayerPrefs.GetInt("Leval_green") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_green")+1;
					PlayerPrefs.SetInt("Leval_green", levelChange);
				}
			break;
			
			case "Select_purple":
				if(PlayerPrefs.GetInt("Leval_purple") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_purple")+1;
					PlayerPrefs.SetInt("Leval_purple", levelChange);
				}
			break;
			
			case "Select_b3":
				if(PlayerPrefs.GetInt("Leval_b3") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_b3")+1;
					PlayerPrefs.SetInt("Leval_b3", levelChange);
				}
			break;
			
			case "Select_r3":
				if(PlayerPrefs.GetInt("Leval_r3") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_r3")+1;
					PlayerPrefs.SetInt("Leval_r3", levelChange);
				}
			break;
			
			case "Select_y3":
				if(PlayerPrefs.GetInt("Leval_y3") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_y3")+1;
					PlayerPrefs.SetInt("Leval_y3", levelChange);
				}
			break;
				
			case "Select_pb":
				if(PlayerPrefs.GetInt("Leval_pb") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_pb")+1;
					PlayerPrefs.SetInt("Leval_pb", levelChange);
				}
			break;
			
			case "Select_pr":
				if(PlayerPrefs.GetInt("Leval_pr") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_pr")+1;
					PlayerPrefs.SetInt("Leval_pr", levelChange);
				}
			break;
			
			case "Select_or":
				if(PlayerPrefs.GetInt("Leval_or") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_or")+1;
					PlayerPrefs.SetInt("Leval_or", levelChange);
				}
			break;
			
			case "Select_oy":
				if(PlayerPrefs.GetInt("Leval_oy") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_oy")+1;
					PlayerPrefs.SetInt("Leval_oy", levelChange);
				}
			break;
			
			case "Select_gb":
				if(PlayerPrefs.GetInt("Leval_gb") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_gb")+1;
					PlayerPrefs.SetInt("Leval_gb", levelChange);
				}
			break;
			
			case "Select_gy":
				if(PlayerPrefs.GetInt("Leval_gy") < 3 && PlayerPrefs.GetInt("SkillPoint") >= 1)
				{
					mySkillPoint = PlayerPrefs.GetInt("SkillPoint")-1;
					PlayerPrefs.SetInt("SkillPoint", mySkillPoint);
					levelChange = PlayerPrefs.GetInt("Leval_gy")+1;
					PlayerPrefs.SetInt("Leval_gy", levelChange);
				}
			break;
		}
	}
}
