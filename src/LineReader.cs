using UnityEngine;

public class LineReader : MonoBehaviour {
	public TextAsset testTxt;
	string[] lineArray_x;
	string[] lineArray_y;
	// Use this for initialization
	void Start () {
		//行ごとに分解して入れる
		lineArray_y = testTxt.text.Split ('\n');
		for (int i = 0; i < lineArray_y.Length; i++) {
			//１行をさらに文字分けする
			lineArray_x = lineArray_y[i].Split(',');
			//At the log screen, refers to the variables after character string division
			for (int j = 0; j < lineArray_x.Length; j++) {
				Debug.Log (lineArray_x[j]);
			}

		}


		
	}
	

}
