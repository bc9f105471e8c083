/*
 * Shows and awards ten persistent achievements on a UI screen, with all progress and unlock flags
 * stored in PlayerPrefs. Start loads the cleared and uncleared totals and calls CheckAchievment,
 * which writes the summary label and then runs each Achive_XX method in order. Each method fills
 * in its panel's text and progress, then checks its own saved flag. If the flag is unset and the
 * progress has reached the threshold, the method sets the flag, adjusts both totals, shows the
 * clear popup through ClearImg and calls CheckAchievment again so the whole screen redraws in its
 * cleared state. Achive_10 reads the cleared total, so it depends on the other nine running first.
 */
using UnityEngine;
using System.Collections;

public class AchievementManager : MonoBehaviour {

	/// <summary>
	/// Summary label rewritten on every CheckAchievment pass with the cleared and uncleared totals.
	/// </summary>
	public UILabel achievementClearNum;
	/// <summary>
	/// Cached copies of the PlayerPrefs keys "AchiveClear" and "AchiveNotClear". An unlock updates
	/// these before redrawing, so the label always shows the saved values.
	/// </summary>
	int clearNum;
	int notClearNum;
	/// <summary>
	/// Colour applied to the title and progress text of cleared panels; Start fills in its
	/// components.
	/// </summary>
	Color clearColor;
	/// <summary>
	/// Popup shown for five seconds by ClearImg whenever an achievement unlocks.
	/// </summary>
	public GameObject clearObj;

	/// <summary>
	/// Each panel needs an AchievementData component on itself or a child, exposing achievText,
	/// achievNum and achievImg; every Achive_XX method looks it up again on each access.
	/// </summary>
	public GameObject achive_01;
	public GameObject achive_02;
	public GameObject achive_03;
	public GameObject achive_04;
	public GameObject achive_05;
	public GameObject achive_06;
	public GameObject achive_07;
	public GameObject achive_08;
	public GameObject achive_09;
	public GameObject achive_10;

	// Use this for initialization
	void Start () {
		clearNum = 0;
		notClearNum = 0;
		// clearColor is a struct field, so its channels can be set one by one without first
		// creating a Color.
		clearColor.r = 0.1f;
		clearColor.g = 0.7f;
		clearColor.b = 0.95f;
		clearColor.a = 1f;

		// Keys that were never saved read as 0.
		clearNum = PlayerPrefs.GetInt("AchiveClear");
		notClearNum = PlayerPrefs.GetInt("AchiveNotClear");

		// Achieve_10 為集滿其他的 Achieve

		CheckAchievment();
	}
	
	void Update () {	
	}

	/// <summary>
	/// An unlock inside any Achive_XX calls this method again, so passes can nest. When a nested
	/// pass returns, the outer pass goes on to the later methods, but they read their flags from
	/// PlayerPrefs, so an achievement already unlocked in the nested pass is not counted twice.
	/// </summary>
	void CheckAchievment(){
		// Built from the cached fields, which an unlock updates before it recurses, so the text is
		// never one step behind.
		achievementClearNum.text = "已解開成就 : "+clearNum+"\t          未解開成就 : "+notClearNum;
		Achive_01();
		Achive_02();
		Achive_03();
		Achive_04();
		Achive_05();
		
		Achive_06();
		Achive_07();
		Achive_08();
		Achive_09();
		Achive_10();
	}

	/// <summary>
	/// Each call hides the popup five seconds after it starts. If a second unlock happens while the
	/// popup is showing, that call only waits one frame before its own five-second timer, so
	/// overlapping unlocks do not lengthen the display.
	/// </summary>
	IEnumerator ClearImg(){
		if(!clearObj.activeSelf){
			clearObj.gameObject.SetActive(true);
		}
		else yield return null;
		
		yield return new WaitForSeconds(5);
		clearObj.gameObject.SetActive(false);
		yield return null;
	}

	//---------------
	void Achive_01(){
		int killNum = 30;
		achive_01.GetComponentInChildren<AchievementData>().achievText.text = "毀滅新手\n消滅"+ killNum +"隻敵人";
		achive_01.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("KillEnemyNum") + "/" + killNum;
		// A flag of 0 means not yet unlocked. This method only ever sets it to 1, so an unlock is
		// permanent once saved.
		if(PlayerPrefs.GetInt("Achive_01") == 0){
			// Locked icon shared by the first five achievements; the cleared branch swaps it for
			// that achievement's own sprite.
			achive_01.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_0";

			if(PlayerPrefs.GetInt("KillEnemyNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_01", 1);
				// The increment starts from the saved value rather than the field, so the count
				// stays in step with PlayerPrefs even if another pass changed it.
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);

				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);

				// The nested pass runs this method again with the flag now 1, so the panel
				// switches to the cleared branch straight away.
				CheckAchievment();
			}
		}
		else{
			// Cleared sprites count down from item_5 for Achive_01 to item_1 for Achive_05.
			achive_01.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_5";
			achive_01.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_01.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_01.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_02(){
		int killNum = 100;
		achive_02.GetComponentInChildren<AchievementData>().achievText.text = "毀滅高手\n消滅"+ killNum +"隻敵人";
		achive_02.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("KillEnemyNum") + "/" + killNum;
		if(PlayerPrefs.GetInt("Achive_02") == 0){
			achive_02.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_0";

			if(PlayerPrefs.GetInt("KillEnemyNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_02", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);

				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);

				CheckAchievment();
			}
		}
		else{
			achive_02.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_4";	
			achive_02.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_02.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_02.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_03(){
		int killNum = 300;
		achive_03.GetComponentInChildren<AchievementData>().achievText.text = "毀滅專家\n消滅"+ killNum+"隻敵人";
		achive_03.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("KillEnemyNum") + "/" + killNum;
		if(PlayerPrefs.GetInt("Achive_03") == 0){
			achive_03.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_0";

			if(PlayerPrefs.GetInt("KillEnemyNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_03", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);

				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);

				CheckAchievment();
			}
		}
		else{
			achive_03.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_3";
			achive_03.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_03.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_03.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_04(){
		int killNum = 500;
		achive_04.GetComponentInChildren<AchievementData>().achievText.text = "毀滅大師\n消滅"+ killNum +"隻敵人";
		achive_04.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("KillEnemyNum") + "/" + killNum;
		if(PlayerPrefs.GetInt("Achive_04") == 0){
			achive_04.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_0";
			
			if(PlayerPrefs.GetInt("KillEnemyNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_04", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);

				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);
				
				CheckAchievment();
			}
		}
		else{
			achive_04.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_2";
			achive_04.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_04.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_04.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_05(){
		int killNum = 1000;
		achive_05.GetComponentInChildren<AchievementData>().achievText.text = "毀滅神人\n消滅"+ killNum +"隻敵人";
		achive_05.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("KillEnemyNum") + "/" + killNum;
		if(PlayerPrefs.GetInt("Achive_05") == 0){
			achive_05.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_0";

			if(PlayerPrefs.GetInt("KillEnemyNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_05", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);
				
				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);
				
				CheckAchievment();
			}
		}
		else{
			achive_05.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_1";
			achive_05.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_05.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_05.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}

	/// <summary>
	/// Progress comes from the saved "TouchNum" count; the local is still named killNum even though
	/// the threshold is 10000 touches.
	/// </summary>
	void Achive_06(){//touch num
		int killNum = 10000;
		// Achive_06 to Achive_10 show the same placeholder title while locked. The real title is
		// written only in the cleared branch.
		achive_06.GetComponentInChildren<AchievementData>().achievText.text = "謎一樣的成就";
		achive_06.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("TouchNum") + "/" + killNum;
		if(PlayerPrefs.GetInt("Achive_06") == 0){
			// Locked and cleared states use the same sprite for Achive_06 to Achive_10, so only
			// the text, colour and tint show the change.
			achive_06.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";

			if(PlayerPrefs.GetInt("TouchNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_06", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);
				
				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);
				
				CheckAchievment();
			}
		}
		else{
			// Overwrites the placeholder set at the top of the method, so a cleared panel ends
			// with the real title.
			achive_06.GetComponentInChildren<AchievementData>().achievText.text = "螢幕破壞者\n螢幕快被你碰壞了!!";
			achive_06.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			achive_06.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_06.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_06.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_07(){
		// A single saved boss kill ("KillBossNum" of 1 or more) is enough.
		int killNum = 1;
		achive_07.GetComponentInChildren<AchievementData>().achievText.text = "謎一樣的成就";
		achive_07.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("KillBossNum") + "/" + killNum;
		if(PlayerPrefs.GetInt("Achive_07") == 0){
			achive_07.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			
			if(PlayerPrefs.GetInt("KillBossNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_07", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);
				
				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);
				
				CheckAchievment();
			}
		}
		else{
			achive_07.GetComponentInChildren<AchievementData>().achievText.text = "BOSS毀滅者\n神一般玩家";
			achive_07.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			achive_07.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_07.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_07.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_08(){//lv
		// Compared against the saved "MonLevel": a level of 54 or higher unlocks it.
		int killNum = 54;
		achive_08.GetComponentInChildren<AchievementData>().achievText.text = "謎一樣的成就";
		achive_08.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("MonLevel") + "/" +killNum;
		if(PlayerPrefs.GetInt("Achive_08") == 0){
			achive_08.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";

			if(PlayerPrefs.GetInt("MonLevel") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_08", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);
				
				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);
				
				CheckAchievment();
			}
		}
		else{
			achive_08.GetComponentInChildren<AchievementData>().achievText.text = "完美的等級\n已經沒有人能夠擊潰你";
			achive_08.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			achive_08.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_08.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_08.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_09(){
		int killNum = 100;
		achive_09.GetComponentInChildren<AchievementData>().achievText.text = "謎一樣的成就";
		// Progress is the saved "PlayGameNum" count, with a threshold of 100.
		achive_09.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("PlayGameNum") + "/" +killNum;
		if(PlayerPrefs.GetInt("Achive_09") == 0){
			achive_09.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			
			if(PlayerPrefs.GetInt("PlayGameNum") >= killNum){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_09", 1);
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);
				
				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);
				
				CheckAchievment();
			}
		}
		else{
			achive_09.GetComponentInChildren<AchievementData>().achievText.text = "忠實玩家!!\n除了感謝還是感謝";
			achive_09.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			achive_09.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_09.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_09.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
	
	void Achive_10(){
		// The threshold is the number of other achievements, Achive_01 to Achive_09. Because this
		// method runs last in each pass, it sees every unlock made earlier in the same pass. For
		// example, with 8 cleared, Achive_09 unlocking raises "AchiveClear" to 9, and the nested
		// pass then unlocks this one.
		int Num = 9;
		achive_10.GetComponentInChildren<AchievementData>().achievText.text = "謎一樣的成就";
		// Progress reads PlayerPrefs directly instead of the clearNum field; the two hold the same
		// value after any unlock.
		achive_10.GetComponentInChildren<AchievementData>().achievNum.text = PlayerPrefs.GetInt("AchiveClear") + "/" + Num;
		if(PlayerPrefs.GetInt("Achive_10") == 0){
			achive_10.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			
			if(PlayerPrefs.GetInt("AchiveClear") >= Num){
				StartCoroutine(ClearImg());
				PlayerPrefs.SetInt("Achive_10", 1);
				// After this unlock the saved total reaches 10, which counts this achievement too,
				// while the threshold stays at 9.
				clearNum = PlayerPrefs.GetInt("AchiveClear")+1;
				PlayerPrefs.SetInt("AchiveClear", clearNum);
				
				notClearNum = PlayerPrefs.GetInt("AchiveNotClear")-1;
				PlayerPrefs.SetInt("AchiveNotClear", notClearNum);
				
				CheckAchievment();
			}
		}
		else{
			achive_10.GetComponentInChildren<AchievementData>().achievText.text = "忠實玩家!!\n除了感謝還是感謝";
			achive_10.GetComponentInChildren<AchievementData>().achievImg.spriteName = "Achievement_item_6";
			achive_10.GetComponentInChildren<AchievementData>().achievImg.color = Color.white;
			achive_10.GetComponentInChildren<AchievementData>().achievText.color = clearColor;
			achive_10.GetComponentInChildren<AchievementData>().achievNum.color = clearColor;
		}
	}
}
