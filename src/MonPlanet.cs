/*
 * Controls the planet that enemies attack: it spins, applies buffs requested through GameState
 * flags, loses blood on enemy contact with a sound, hit animation and camera shake, and offers a
 * five-tap shortcut that ends the level. Each buff flag is cleared as soon as it is handled, so a
 * buff starts once per request, and starting one stops the running BuffState coroutine, whose end
 * resets buff state in GameState. Blood is read from GameState.monBlood at start and written back
 * after each hit.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MonPlanet : MonoBehaviour {

	/// <summary>
	/// Static, so the shake request is shared by every instance; each hit sets it and the end of
	/// the shake clears it.
	/// </summary>
	public static bool isshakeCamera = false;
	private int blood;
	public AnimatedColor aColor;
	public UISprite bloodSprite;
	public GameObject dark;
	public GameObject buffBlue;
	public GameObject buffRed;
	public GameObject buffYellow;
	public GameObject camera;
	public GameObject damage;
	public Vector3 pos;
	public bool b_nextLevel;

	private int clickNum;
	private int bloodDamage;
	private bool changeScore;
	private bool monProtection;
	private float rotateSpeed;

	public UITexture blueAttack;
	public UITexture redAttack;
	public UITexture yellowAttack;
	private bool alphaBool;
	private float alphaRange;

	private float alphaRandomTime = 1.5f;
	private float shakeTime;
	private float fps = 20.0f;
	private float frameTime;
	private float shakeDelta = 0.005f;

	void Start () {
		clickNum = 0;
		bloodDamage =1;
		camera  = GameObject.Find("MainCamera");

		blueAttack = GameObject.Find("BlueAttack").GetComponent<UITexture>();
		redAttack = GameObject.Find("RedAttack").GetComponent<UITexture>();
		yellowAttack = GameObject.Find("YellowAttack").GetComponent<UITexture>();
		monProtection = false;
		blood = GameState.monBlood;
		rotateSpeed = 20;
		buffYellow.SetActive(false);
		buffRed.SetActive(false);
		buffBlue.SetActive(false);

		shakeTime = 0.7f;
		fps = 20.0f;
		frameTime = 0.03f;
		shakeDelta = 0.005f;

		alphaBool = false;
		alphaRange = 0.1f;
	}

	void Update () {
		transform.Rotate(new Vector3(0,0,1),Time.deltaTime*rotateSpeed);

		// Each branch needs exactly one of the three flags set; if two are set together, none runs
		// on that frame.
		if(GameState.protection && !GameState.bonusDamagebool && !GameState.changPlanetCDbool){
			Potection();
		}else if(GameState.bonusDamagebool && !GameState.protection && !GameState.changPlanetCDbool){//所有判断避免错位
			BonusDamage();
		}else if(GameState.changPlanetCDbool && !GameState.bonusDamagebool && !GameState.protection){
			ChangPlanetCD();
		}
		
		// Hides the hit animation once its frames are done; OnTriggerEnter2D enables it again,
		// which restarts PlayAnimation through OnEnable.
		if(damage.GetComponent<PlayAnimation>().b_playDone){
			damage.SetActive(false);
		}
		NextLevel();

		if(Input.GetMouseButtonDown(0)){
			GetMousePos();
			// pos has z 0 and converts to a Vector2 for the 2D overlap test.
			if(gameObject.collider2D.OverlapPoint(pos)){	
				// The first tap starts a 1 s window, and StopNext resets the count when it closes.
				// Reaching 5 taps inside that window cancels the reset and starts the count anew.
				if(!b_nextLevel && clickNum == 0){
					Invoke("StopNext",1);
				}
				clickNum ++;
				if(clickNum == 5 && !b_nextLevel){
					CancelInvoke("StopNext");
					b_nextLevel = true;
					clickNum = 0;
				}
			}
		}

		// The shake lasts shakeTime (0.7 s) and offsets the camera viewport by at most shakeDelta
		// on each axis, no more than fps (20) times per second.
		if(isshakeCamera && shakeTime > 0){//摄像机晃动
			shakeTime -= Time.deltaTime;
			if(shakeTime <= 0){
				//还原
				Camera.main.rect = new Rect(0,0,1,1);
				isshakeCamera = false;
				shakeTime = 0.7f;
				fps = 20.0f;
				frameTime = 0.03f;
				// Shakes after the first use 0.008 rather than the 0.005 set in Start.
				shakeDelta = 0.008f;
			}else{
				frameTime += Time.deltaTime;		
				// 1/fps gives 0.05 s between offsets; frameTime starts at 0.03, so the first
				// offset comes about 0.02 s in.
				if(frameTime > 1.0/fps){
					frameTime = 0;
					Camera.main.rect = new Rect(shakeDelta*( -1 + 2.0f * UnityEngine.Random.value),
												shakeDelta*( -1 + 2.0f * UnityEngine.Random.value),
						                        1.0f, 1.0f);
				}
			}	
		}
	}

	void StopNext(){
		clickNum = 0;
	}

	void NextLevel(){
		if(b_nextLevel){
			// Writes fixed values into EnemyFactory.enemyWave and Score.score, then clears the
			// flag so this runs once per request.
			EnemyFactory.enemyWave = 30;//过场强制终结
			Score.score = 150;
			b_nextLevel = false;
		}
	}

	void GetMousePos(){
		pos = Input.mousePosition;
		// Setting z to the camera's distance makes ScreenToWorldPoint land on the z = 0 plane when
		// the camera sits on negative z.
		pos.z = - Camera.main.transform.position.z;
		pos = Camera.main.ScreenToWorldPoint(pos);
		pos.z = 0;
	}

	void ClearBuff(){
		buffYellow.SetActive(false);
		buffRed.SetActive(false);
		buffBlue.SetActive(false);
	}

	/// <summary>
	/// The yellow buff shows its overlay at alpha 0.3, and monProtection makes OnTriggerEnter2D
	/// ignore hits until BuffState ends, 6 s plus the fade.
	/// </summary>
	void Potection(){

		yellowAttack.enabled = true;
		yellowAttack.color = new Color (1,1,1,0.3f);
		monProtection = true;
		GameState.protection = false;

		buffYellow.SetActive(true);
		buffRed.SetActive(false);
		buffBlue.SetActive(false);
		StopAllCoroutines();
		StartCoroutine(BuffState(6));
	}
	/// <summary>
	/// The red buff only shows its overlay here; when BuffState ends it sets GameState.bonusDamage
	/// back to 0.
	/// </summary>
	void BonusDamage(){

		redAttack.enabled = true;
		redAttack.color = new Color (1,1,1,0.3f);
		GameState.bonusDamagebool = false;

		buffRed.SetActive(true);
		buffYellow.SetActive(false);
		buffBlue.SetActive(false);
		StopAllCoroutines();
		StartCoroutine(BuffState(6));
	}
	/// <summary>
	/// The blue buff waits 8 s before fading; at the end BuffState restores GameState.changPlanetCD
	/// to oriChangPlanetCD.
	/// </summary>
	void ChangPlanetCD(){

		blueAttack.enabled = true;
		blueAttack.color = new Color (1,1,1,0.3f);
		GameState.changPlanetCDbool = false;

		buffBlue.SetActive(true);
		buffRed.SetActive(false);
		buffYellow.SetActive(false);
		StopAllCoroutines();
		StartCoroutine(BuffState(8));	
	}
	/// <summary>
	/// After waitTime, each overlay loses 0.1 alpha every 0.05 s, in the order blue, red, yellow.
	/// From 0.3 that takes 3 steps, about 0.15 s each. Then all buff state is reset. A new buff
	/// stops the timer of the one before, so the reset comes when the latest buff ends.
	/// </summary>
	IEnumerator BuffState(float waitTime){
		yield return new WaitForSeconds(waitTime);
		while(blueAttack.enabled){
			ReduceAlpha_b();
			yield return new WaitForSeconds(0.05f);
		}
		while(redAttack.enabled){
			ReduceAlpha_r();
			yield return new WaitForSeconds(0.05f);
		}
		while(yellowAttack.enabled){
			ReduceAlpha_y();
			yield return new WaitForSeconds(0.05f);
		}

		buffBlue.SetActive(false);
		buffYellow.SetActive(false);
		buffRed.SetActive(false);
		GameState.bonusDamage = 0;
		GameState.changPlanetCD = GameState.oriChangPlanetCD;
		monProtection = false;
		yield return null;
	}
	/// <summary>
	/// A disabled overlay is left as it is, so the matching fade loop in BuffState does not run for
	/// it.
	/// </summary>
	void ReduceAlpha_b(){
		if(blueAttack.enabled){
			blueAttack.color -=  new Color(0,0,0,alphaRange);
			if(blueAttack.color.a <= 0){
				blueAttack.enabled = false;
			}
		}
	}
	void ReduceAlpha_r(){	
		if(redAttack.enabled){
			redAttack.color -=  new Color(0,0,0,alphaRange);
			if(redAttack.color.a <= 0){
				redAttack.enabled = false;
			}
		}
	}
	void ReduceAlpha_y(){
		if(yellowAttack.enabled){
			yellowAttack.color -=  new Color(0,0,0,alphaRange);
			if(yellowAttack.color.a <= 0){
				yellowAttack.enabled = false;
			}
		}
	}
	void OnTriggerEnter2D(Collider2D other){
		//被击中的地方执行的事
		if(!monProtection && other.tag == "Enemy" && blood > 0){
			// Hits are ignored while the shield is up, and once the blood is gone, so blood stops at 0.
			blood -= bloodDamage;
			gameObject.audio.Play();
			damage.SetActive(true);
			isshakeCamera = true;
			// With bloodDamage 1 each hit drops blood by one, so the sprite moves through Blood02,
			// Blood03 and Blood04 as blood reaches 2, 1 and 0.
			if(blood == 2){
				bloodSprite.spriteName = "Blood02";
				dark.SetActive(true);
			}
			if(blood == 1){
				bloodSprite.spriteName = "Blood03";
			}
			if(blood == 0){
				// At 0 the enemy factory is switched off and the pools are cleared.
				EnemyFactory.enemyFactory.enemySwitch = false;
				PoolManager.ClearPools();
				bloodSprite.spriteName = "Blood04";
			}
			// Writes the new value back so other readers of GameState.monBlood see it.
			GameState.monBlood = blood;
		}
	}
}
