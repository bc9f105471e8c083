/*
 * Scales this object up while a press that began on its NGUI-layer collider is held, and back down
 * on release. A release over the collider sets ChangeScene, and from then on the GameObject's name
 * picks the action: some names load a scene directly, some set the global loadName and open
 * LoadingScene, and some only print.
 */
using UnityEngine;

public class BtnSelect : MonoBehaviour
{
	TweenScale tScale;
	bool isTouch,ChangeScene=false;
	
	void Start () 
	{
		tScale = gameObject.GetComponent<TweenScale>();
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
					// The scale tween is optional; without a TweenScale the button still acts on
					// release.
					if(tScale!=null)
						tScale.PlayForward();
				}
			}
			else{
				isTouch = false;
			}
		}
		if(Input.GetMouseButtonUp(0)){
			if(isTouch){
				isTouch = false;
				if(tScale!=null)
					tScale.PlayReverse();
			}
			Vector3 _v2 = Input.mousePosition; 
			_v2.z = -Camera.main.transform.position.z;
			_v2 = Camera.main.ScreenToWorldPoint(_v2);
			_v2.z=0f;
			Collider2D _hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), 1<<LayerMask.NameToLayer("NGUI"));
			
			if(_hit == collider2D){
				ChangeScene = true;
			}
		}
		// Each name check is a separate if, so names not listed here do nothing.
		if (ChangeScene) {
			if(gameObject.name=="Achievement"){
				print ("Achievement");
			}
			if(gameObject.name=="Stage"){
				// loadName tells LoadingScene which level to open next; Button1 uses the same
				// pair.
				Global.GetInstance().loadName="Tutorial_6";	
				Application.LoadLevel("LoadingScene");
			}
			if(gameObject.name=="Shop"){
				print ("Shop");
			}
			if(gameObject.name=="Upgrade"){
				Application.LoadLevel("Upgrade");
				
			}
			if(gameObject.name=="Button1"){
				Global.GetInstance().loadName="Tutorial_6";	
				Application.LoadLevel("LoadingScene");
			}
			if(gameObject.name=="Btn_1"){
				Application.LoadLevel("SelectScene");
			}
			if(gameObject.name=="Btn_2"){
				Application.LoadLevel("GamePlayTest");
			}
			if(gameObject.name=="Btn_3"){
				Application.LoadLevel("Stage");
			}
		}
	}
}
