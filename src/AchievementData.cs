using UnityEngine;

public class AchievementData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// These three UI fields show the text, image and count of one achievement entry.
	/// </summary>
	public UILabel achievText;   //成就描述界面
	public UISprite achievImg;   //相应的成就界面
	public UILabel achievNum;   //成就数字 
}
