/*
 * Moves the object down at moveSpeed units per second and, on touching a BackCheck trigger, snaps
 * it to local (0, 4080, 0) so the backdrop loops.
 */
using UnityEngine;

public class BackMove : MonoBehaviour {
    private Vector3 move;
    private Vector3 oriPos;
    public float moveSpeed = 0.025f;
	// Use this for initialization
	void Start () {
        oriPos.y = 4080;
        move = new Vector3(0, moveSpeed, 0);
	}
	
	// Update is called once per frame
	void Update () {        
        gameObject.transform.position -= move * Time.deltaTime;
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "BackCheck")
            gameObject.transform.localPosition = oriPos;
    }
}
