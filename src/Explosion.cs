using UnityEngine;

/// <summary>
/// This removes its own GameObject once the PlayAnimation on the same object reports done.
/// </summary>
public class Explosion : MonoBehaviour {
	PlayAnimation explosion;
	// Use this for initialization
	void Start () {
		explosion = GetComponent<PlayAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
		//再生が終了していたら自身を破棄する
		if(explosion.b_playDone){
			Destroy(gameObject);
		}
		
	}
}
