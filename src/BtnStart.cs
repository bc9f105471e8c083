/*
 * Scales and tints this object while a press that began on its NGUI-layer collider is held, and
 * reverses both tweens on release. A release over the collider stores GamePlayTest as the global
 * loadName and opens LoadingScene.
 */
using UnityEngine;

public class BtnStart : MonoBehaviour 
{
	TweenScale tScale;
	TweenColor tColor;
	bool isTouch;
	/// <summary>
	/// Public and static; ChangeScene and PlayBGEffectGame read it each frame, and ChangeScene
	/// clears it after its transition.
	/// </summary>
	public static bool ChangeScene=false;
	
	void Start () 
	{
		tScale = gameObject.GetComponent<TweenScale>();
		tColor = gameObject.GetComponent<TweenColor>();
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
				
				if(_hit == collider2D){
					isTouch = true;
					// Neither tween is null-checked, so the object needs both a TweenScale and a
					// TweenColor.
					tScale.PlayForward();
					tColor.PlayForward();
				}
			}
			else{
				isTouch = false;
			}
		}
		if(Input.GetMouseButtonUp(0)){
			if(isTouch){
				isTouch = false;
				tScale.PlayReverse();
				tColor.PlayReverse();
			}
			Vector3 _v2 = Input.mousePosition; 
			_v2.z = -Camera.main.transform.position.z;
			_v2 = Camera.main.ScreenToWorldPoint(_v2);
			_v2.z=0f;
			Collider2D _hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<LayerMask.NameToLayer("NGUI"));
			
			// Any release over the collider loads, even one whose press began elsewhere.
			if(_hit == collider2D){
				Global.GetInstance().loadName="GamePlayTest";	
				Application.LoadLevel("LoadingScene");
			}
		}
	}
	
	public void OnPress()
	{
		print("test");
	}
}
