/*
 * Refreshes an upgrade panel every frame from persisted player data. The skill-point label is
 * rewritten from PlayerPrefs on each frame. Then ChangeAll reads the static ButtonManager.btnName
 * and fills the level label, sprite and ability text for the matching selection. A name that
 * matches no case leaves the panel as it was last set.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour {

	/// <summary>
	/// Shows the integer stored under the "SkillPoint" PlayerPrefs key and is rewritten every
	/// frame.
	/// </summary>
	public UILabel skillPoint;
	/// <summary>
	/// Gets a fixed title followed by the level read from the matching "Leval_" key.
	/// </summary>
	public UILabel planetlevel;
	public UISprite mainTexture;
	/// <summary>
	/// Holds multi-line text, with segments separated by blank lines through "\n\n".
	/// </summary>
	public UILabel ability;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Concatenating with an empty string turns the int into text. A key that was never saved
		// reads as 0, so the label shows "0".
		skillPoint.text=""+PlayerPrefs.GetInt("SkillPoint");
		// Runs every frame, so the panel follows changes to ButtonManager.btnName without any
		// event, but PlayerPrefs is read again each frame.
		ChangeAll();

	}


	/// <summary>
	/// Sets all three panel fields from one selection key. In every case the suffix after "Select_"
	/// also names the level key; for example, "Select_b1" reads "Leval_b1". There is no default
	/// case, so an unknown or null name changes nothing.
	/// </summary>
	void ChangeAll(){

		switch (ButtonManager.btnName) {
			
		case "Select_b1":
			// With no saved "Leval_b1" value, this shows the title followed by 0.
			planetlevel.text="冰星Lv "+PlayerPrefs.GetInt("Leval_b1");
			mainTexture.spriteName="PD-1_Complete";
			ability.text="能力:冰緩\n\n召喚一顆純淨的冰\n\n晶對範圍內造成傷\n\n害並附帶緩速";
			
			break;
		case "Select_r1":
			planetlevel.text="力星Lv "+PlayerPrefs.GetInt("Leval_r1");
			mainTexture.spriteName="PF-1_Complete";
			ability.text="能力:擊退\n\n召喚一顆正義的拳\n\n頭對範圍內造成傷\n\n害並附帶擊退";
			
			break;
			
		case "Select_y1":
			planetlevel.text="光星Lv "+PlayerPrefs.GetInt("Leval_y1");
			mainTexture.spriteName="PL-1_Complete";
			ability.text="能力:閃耀\n\n召喚一個聖潔的光\n\n芒對範圍內造成傷\n\n害並附帶閃耀";

			break;
		case "Select_b2":
			planetlevel.text="冰晶星Lv "+PlayerPrefs.GetInt("Leval_b2");
			mainTexture.spriteName="PD-2_Complete";
			ability.text="能力:冰緩\n\n召喚無數細小冰晶\n\n塵對範圍內所有敵\n\n人造成傷害並附帶\n\n緩速效果";

			break;
		case "Select_r2":
			planetlevel.text="大力星Lv "+PlayerPrefs.GetInt("Leval_r2");
			mainTexture.spriteName="PF-2_Complete";
			ability.text="能力:擊退\n\n使用憤怒的力量對\n\n範圍內所有敵人造\n\n成傷害並附帶擊退\n\n效果";

			break;
		case "Select_y2":
			planetlevel.text="閃光星Lv "+PlayerPrefs.GetInt("Leval_y2");
			mainTexture.spriteName="PL-2_Complete";
			ability.text="能力:閃耀\n\n召喚神聖之光對範\n\n圍內所有敵人造成\n\n傷害並附帶閃耀效\n\n果";
			
			break;
			
		// From here the suffixes are names rather than numbered tiers, but the Select_/Leval_
		// suffix pairing still holds.
		case "Select_orange":
			planetlevel.text="火焰星Lv "+PlayerPrefs.GetInt("Leval_orange");
			mainTexture.spriteName="PB_Complete";
			ability.text="能力:灼燒\n\n召喚來自內心的憤\n\n怒之火燒盡一切";
			
			break;
		case "Select_green":
			planetlevel.text="暴食星Lv "+PlayerPrefs.GetInt("Leval_green");
			mainTexture.spriteName="PE_Complete";
			ability.text="能力:綑綁\n\n對指定區域伸出藤\n\n蔓綑綁使敵人無法\n\n動彈，並用藤蔓上\n\n的毒液腐蝕對方";
			
			break;
		case "Select_purple":
			planetlevel.text="雷電星Lv "+PlayerPrefs.GetInt("Leval_purple");
			mainTexture.spriteName="PT_Complete";
			ability.text="能力:電鏈\n\n召喚內心的閃電之\n\n力釋放閃電磁場，\n\n攻擊範圍內的敵人";
			
			break;
		case "Select_b3":
			planetlevel.text="冽冰星Lv "+PlayerPrefs.GetInt("Leval_b3");
			mainTexture.spriteName="PD-3_Complete";
			ability.text="能力:加速\n\n獲得淨之冰的效果\n\n，原本混濁的心靈\n\n變得清澈，思緒清\n\n晰明亮";
			
			break;
		case "Select_r3":
			planetlevel.text="剛力星Lv "+PlayerPrefs.GetInt("Leval_r3");
			mainTexture.spriteName="PF-3_Complete";
			ability.text="能力:強化\n\n獲得怒之力的效果\n\n，讓所有的守護星\n\n獲得憤怒之力";
			
			break;
			
		case "Select_y3":
			planetlevel.text="耀光星Lv "+PlayerPrefs.GetInt("Leval_y3");
			mainTexture.spriteName="PL-3_Complete";
			ability.text="能力:保護\n\n獲得光之壁，所有\n\n敵人將被隔絕於光\n\n之壁外，無法進入\n\n母心體內汙染母心";
			
			break;
		case "Select_pb":
			planetlevel.text="蟲蠱星Lv "+PlayerPrefs.GetInt("Leval_pb");
			mainTexture.spriteName="PBB_Complete";
			ability.text="能力:狂喜\n\n蠱蟲將寄生至對方\n\n的腦中控制敵方，\n\n數秒後爆炸死亡";
			
			break;
		case "Select_pr":
			planetlevel.text="瘴毒星Lv "+PlayerPrefs.GetInt("Leval_pr");
			mainTexture.spriteName="PO_Complete";
			ability.text="能力:瘴毒\n\n製造出瘴毒之霧，\n\n無定向的四處緩慢\n\n飄散，腐蝕所有接\n\n觸到的敵人";
			
			break;

		case "Select_or":
			planetlevel.text="追魂星Lv "+PlayerPrefs.GetInt("Leval_or");
			mainTexture.spriteName="PC_Complete";
			ability.text="能力:定位\n\n無論在何處，自動\n\n對怪物進行攻擊，\n\n一發飛彈會自動鎖\n\n定攻擊一隻怪物";
			
			break;
		case "Select_oy":
			planetlevel.text="熾陽星Lv "+PlayerPrefs.GetInt("Leval_oy");
			mainTexture.spriteName="PP_Complete";
			ability.text="能力:熾陽\n\n產生大範圍太陽風\n\n暴，持續不斷對內\n\n造成強力傷害";
			
			break;
		case "Select_gb":
			planetlevel.text="海沫星Lv "+PlayerPrefs.GetInt("Leval_gb");
			mainTexture.spriteName="PS_Complete";
			ability.text="能力:窒息\n\n召喚出一顆泡沫，\n\n數秒後爆破，仍然\n\n在區域內的敵人血\n\n量降至1";
			
			break;
		// Last case. A new selection needs its own case with a matching level key, sprite name and
		// text.
		case "Select_gy":
			planetlevel.text="重引星Lv "+PlayerPrefs.GetInt("Leval_gy");
			mainTexture.spriteName="PG_Complete";
			ability.text="能力:引力\n\n將指定區域改變成\n\n引力區，強制吸引\n\n場上所有敵人";
			
			break;
			
		}
		
	}

}
