/*
 * Moves between three positions using two position tweens. A press on a CameraRight collider plays
 * the next tween forward, a press on CameraLeft plays the previous one in reverse, and thisPos
 * tracks the current position.
 */
using UnityEngine;

public class SelectCamera : MonoBehaviour 
{
	public TweenPosition tPos;
	public TweenPosition tPos2;
	bool isTouch;

	/// <summary>
	/// 1 is the start position, 2 follows tPos played forward, and 3 follows tPos2 played forward.
	/// </summary>
	int thisPos;
	
	void Start () 
	{
		thisPos = 1;
		EventDelegate.Add(tPos.onFinished, OnFinished);
	}
	
	void Update () 
	{
		if(Input.GetMouseButtonDown(0)){
			if(!isTouch){
				Vector3 _v2 = Input.mousePosition; 
				_v2.z = -Camera.main.transform.position.z;
				_v2 = Camera.main.ScreenToWorldPoint(_v2);
				_v2.z=0f;
				Collider2D _hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<LayerMask.NameToLayer("NGUI"));
				if(_hit!=null && _hit.tag=="CameraRight"){
					// From position 3, a right press plays nothing and thisPos stays at 3.
					if(thisPos==1){
						tPos.PlayForward();	
					}
					if(thisPos==2){
						tPos2.PlayForward();	
					}
					// thisPos stays within 1 to 3.
					if(thisPos<3){
						thisPos++;
					}
					isTouch = true;
				}
				
				else if(_hit!=null && _hit.tag=="CameraLeft"){
					// Reverse plays the tween that led to the current position: from 3, tPos2 runs
					// back and thisPos becomes 2.
					if(thisPos==2){
						tPos.PlayReverse();	
					}	
					if(thisPos==3){
						tPos2.PlayReverse();	
					}	
					if(thisPos>1){
						thisPos--;
					}
					isTouch = true;
				}
			}
			else{
				isTouch = false;
			}
		}
		if(Input.GetMouseButtonUp(0)){
			if(isTouch){
				isTouch = false;
			}
			Vector3 _v2 = Input.mousePosition; 
			_v2.z = -Camera.main.transform.position.z;
			_v2 = Camera.main.ScreenToWorldPoint(_v2);
			_v2.z=0f;
			Collider2D _hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<LayerMask.NameToLayer("NGUI"));
		}
	}
	
	void OnFinished(){
	}
}
