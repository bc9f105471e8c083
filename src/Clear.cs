using UnityEngine;

public class Clear : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// Plays both tweens in reverse five seconds after the call.
    /// </summary>
    public void PlayReverse()
    {
        Invoke("Reverse", 5f);        
    }

    private void Reverse()
    {
        GetComponent<TweenAlpha>().PlayReverse();
        // The TweenAlpha may also be the first UITweener found, in which case the same tween is
        // reversed twice.
        GetComponent<UITweener>().PlayReverse();
    }
}
