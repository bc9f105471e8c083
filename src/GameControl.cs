using UnityEngine;

public class GameControl : MonoBehaviour {
//static？→　静的変数の意味。（このクラスからインスタンスを作らなくても使える変数）
	public static int thisLevel; // 現在選択中一番目の難易度の値
	// Initialization
	void Start () {
		//初期のゲーム難易度設定
		thisLevel = 1;
	}
	
	// Main Loop
	void Update () {	
		
	}
	

}
