/*
 * Lets the player drag a copy of Power out of the planet: pressing on an NGUI-layer collider
 * tagged MonPlanet spawns the copy at the pointer, it follows the pointer while the button is
 * held, and releasing destroys it.
 */
using UnityEngine;

public class PowerControl: MonoBehaviour {
	public GameObject Power;//技能图片
	private GameObject powerObj;//实例化出的物体
	private bool getPower = false;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		GetPower();
	}
	void Rotate(){

	}
	void GetPower(){
		if(Input.GetMouseButtonDown(0)){
			// Only colliders on the layer named NGUI are tested.
			Collider2D col1 = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition),1<<LayerMask.NameToLayer ("NGUI"));
			//如果 这个物体不存在
			if( col1 == null){
				// A press that misses returns early, so the follow and release steps are skipped
				// on that frame.
				return;
			}else if(col1.tag != null){
				if(col1.tag == "MonPlanet"){
					Vector3 pos = Input.mousePosition;//鼠标的位置
					// Setting z to the camera's distance puts the world point on the z = 0 plane.
					pos.z = -Camera.main.transform.position.z;//z轴的值-相机在z轴的位置
					pos = Camera.main.ScreenToWorldPoint(pos);//转换为游戏内坐标
					pos.z = 0;
					powerObj =  Instantiate(Power, pos, Quaternion.identity) as GameObject;
					getPower = true;
				}
			}else{
				return;
			}
		}
		if(getPower && powerObj != null){
			Vector3 pos = Input.mousePosition;//鼠标的位置
			pos.z = -Camera.main.transform.position.z;//z轴的值-相机在z轴的位置
			pos = Camera.main.ScreenToWorldPoint(pos);//转换为游戏内坐标
			pos.z = 0;
			powerObj.transform.position = pos;
		}
		if(Input.GetMouseButtonUp(0) && getPower){
			getPower = false;
			if(powerObj != null){
				Destroy(powerObj);
			}
			powerObj = null;
		}
	}
}
