using UnityEngine;
using System.Collections;

public class AttackLabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(PlayDown());
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// The label removes itself two seconds after it appears.
    /// </summary>
    private IEnumerator PlayDown()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
