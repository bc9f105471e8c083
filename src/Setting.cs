/*
 * Each click on this object's own collider toggles it between its start position and a point 3
 * units higher; it moves toward the current target at moveSpeed units per second, so a click
 * mid-move turns it back.
 */
using UnityEngine;

public class Setting : MonoBehaviour {

	public float moveSpeed = 5f;

	private bool isTouch;
	private Vector3 oriTarget = new Vector3();
	private Vector3 myTarget = new Vector3();
	
	void Start () {
		oriTarget = transform.position;
		myTarget = transform.position;
		myTarget.y += 3;
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){

			// Tests only the Default layer and reacts only when the hit collider is this object's
			// own.
			Collider2D touchedCollider2D = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition),1<<LayerMask.NameToLayer("Default"));
			if(touchedCollider2D == collider2D ){
				if(isTouch){
					isTouch = false;
				}else{
					isTouch = true;
				}
				
			}
		}
		if(isTouch){
			transform.position = Vector3.MoveTowards(transform.position, myTarget, Time.deltaTime * moveSpeed);
		}
		if(Input.GetMouseButtonUp(0)){
		}
		if(!isTouch){
			transform.position = Vector3.MoveTowards(transform.position, oriTarget, Time.deltaTime * moveSpeed);
		}
	}
}
