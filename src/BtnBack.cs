/*
 * Makes this object a button that changes scene. Each frame it hit-tests the mouse against
 * colliders on the NGUI layer. A press that lands on its own collider plays its TweenScale
 * forward, and a release plays it back. A release over the collider loads the next scene, chosen
 * by the current scene's name.
 */
using UnityEngine;

public class BtnBack : MonoBehaviour {
	
	
	TweenScale tScale;
	bool isTouch;
	
	// Use this for initialization
	void Start () {
		tScale = gameObject.GetComponent<TweenScale>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetMouseButtonDown(0) == true)
		{
			// A second press while isTouch is still set only clears the flag, so the press after
			// that can start the tween again.
			if(isTouch == false)
			{
				Vector3 touchpoint = Input.mousePosition;
				
		        touchpoint.z = -Camera.main.transform.position.z;

		        touchpoint = Camera.main.ScreenToWorldPoint(touchpoint);

		        touchpoint.z = 0;
				
				Collider2D hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition)
				                            ,1<<LayerMask.NameToLayer("NGUI"));
				// Comparing with this object's own collider means hits on other NGUI colliders
				// leave isTouch and the tween unchanged.
				if(hit == this.collider2D)
				{	
					isTouch = true;
					tScale.PlayForward();
					
				}
			}
			else
			{
				isTouch = false;
			}
		}
		if(Input.GetMouseButtonUp(0)== true)
		{
			if(isTouch == true)
			{
				isTouch = false;
				tScale.PlayReverse();
			}
			Vector3 touchpoint = Input.mousePosition;
					
	        touchpoint.z = -Camera.main.transform.position.z;

	        touchpoint = Camera.main.ScreenToWorldPoint(touchpoint);

	        touchpoint.z = 0;
					
			Collider2D hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition)
			                            ,1<<LayerMask.NameToLayer("NGUI"));
			// The release need not follow a press on this button; any release over it navigates.
			// FirstScene goes to SelectScene, SelectScene to StartTest, and Stage or Upgrade go
			// back to SelectScene.
			if(hit == this.collider2D)
			{	
				if(Application.loadedLevelName == "FirstScene"){
					Application.LoadLevel("SelectScene");
				}
				if(Application.loadedLevelName == "SelectScene"){
					Application.LoadLevel("StartTest");
				}
				if(Application.loadedLevelName == "Stage"){
					Application.LoadLevel("SelectScene");
				}
				if(Application.loadedLevelName == "Upgrade"){
					Application.LoadLevel("SelectScene");
				}
			}
			
		}
	}
}
