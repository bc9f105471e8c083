/*
 * Works as a toggle: every frame it plays its TweenPosition forward while isTouch is true and in
 * reverse while it is false, and a mouse release over its own collider on the NGUI layer flips
 * isTouch.
 */
using UnityEngine;

public class BtnOption : MonoBehaviour {

	TweenPosition tPos;
	
	public bool isTouch;
	// Use this for initialization
	void Start () {
		tPos = this.gameObject.GetComponent<TweenPosition>();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(isTouch == true)
		{
			tPos.PlayForward();
				
		}
		else
		{
			tPos.PlayReverse();
		}
		if(Input.GetMouseButtonUp(0)== true)
		{
			Vector3 touchpoint = Input.mousePosition;
					
	        touchpoint.z = -Camera.main.transform.position.z;

	        touchpoint = Camera.main.ScreenToWorldPoint(touchpoint);

	        touchpoint.z = 0;
					
			Collider2D hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition)
			                            ,1<<LayerMask.NameToLayer("NGUI"));
								
			// Only the release is tested, so a press that began elsewhere still toggles.
			if(hit == this.collider2D)
			{	
				if(isTouch == false)
				{
					isTouch = true;
				}
				else
				{
					isTouch = false;
				}
			}
		}
		
		
	}
}
