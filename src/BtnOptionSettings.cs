/*
 * Plays this object's position tween forward when a press starts over its own NGUI-layer 2D
 * collider, and plays it in reverse when a release lands over that collider. The hit test converts
 * the mouse position to world space through the main camera.
 */
using UnityEngine;

public class BtnOptionSettings : MonoBehaviour
{
		TweenPosition tPos;
		/// <summary>
		/// Set when a press starts on this collider; a later press-down while it is still set only
		/// clears it and does no hit test.
		/// </summary>
		bool isTouch;
		void Start () 
		{
					tPos = gameObject.GetComponent<TweenPosition>();
		}
	
		void Update () 
		{
					if(Input.GetMouseButtonDown(0)){
								if(!isTouch){
											Vector3 _v2 = Input.mousePosition; 
											_v2.z = -Camera.main.transform.position.z;
											_v2 = Camera.main.ScreenToWorldPoint(_v2);
											_v2.z=0f;
											Collider2D _hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<
											LayerMask.NameToLayer("NGUI"));
											
											// OverlapPoint yields a single collider, so the tween
											// plays only when that collider is this object's own.
											if(_hit == collider2D){
														isTouch = true;
														tPos.PlayForward();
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
											Collider2D _hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<
											LayerMask.NameToLayer("NGUI"));
											
											// The reverse plays on any release over the collider,
											// even when the press started elsewhere.
											if(_hit == collider2D){
														tPos.PlayReverse();
											}
					}
	}
}
