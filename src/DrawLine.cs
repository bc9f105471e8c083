/*
 * Lets the player drag a line across planets and fires an attack, chosen by the colours linked,
 * when the mouse button is released. Each frame Update calls CheckMouseDown. A press starts a
 * drag. While dragging, the line object follows the cursor, and a non-white planet not yet tagged
 * "Touch" under it is tagged, added to GameState.GetTouchObjList, given a click sound and handed
 * to DecideAttack. DecideAttack counts the red, blue and yellow links and swaps the single
 * attack-range object under UI_root for the one that matches the current mix. On release a stored
 * attack component plays, then the counters, planet tags and touch list are reset, and Drawline
 * rebuilds the line's vertices from the touch list plus the cursor.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DrawLine : MonoBehaviour {
	/// <summary>
	/// Scene instance created in Awake. Its vertices trace the chain, and its 2D collider, moved to
	/// the cursor, picks up planets.
	/// </summary>
	public LineRenderer Line;
	/// <summary>
	/// Template for Line. If it is left unassigned, Awake loads the "line" prefab from Resources
	/// instead.
	/// </summary>
	public LineRenderer line;
	/// <summary>
	/// True between gestures. A press may start a drag only while this is set, and release sets it
	/// again.
	/// </summary>
	public bool readyCreate;
	/// <summary>
	/// True only while a drag is in progress, which is from press to release.
	/// </summary>
	public bool canCreate;
	/// <summary>
	/// Cursor position in world space with z flattened to 0, refreshed by GetMousePos.
	/// </summary>
	public Vector3 pos;
	float cd;
	bool isDie;
	GameObject currentTarget;
	public int attackType;
	public GameObject UI_root;
	public GameObject attackRange_Blue;
	BlueRangeAttack blueRA;
	public GameObject attackRange_Red;
	RedRangeAttack redRA;
	public GameObject attackRange_Yellow;
	YellowRangeAttack yellowRA;
	public GameObject attackRange_Blue2;
	BlueRangeAttack2 blue2RA;
	public GameObject attackRange_Red2;
	RedRangeAttack2 red2RA;
	public GameObject attackRange_Yellow2;
	YellowRangeAttack2 yellow2RA;
	public GameObject attackRange_Blue3;
	BlueRangeAttack3 blue3RA;
	public GameObject attackRange_Red3;
	RedRangeAttack3 red3RA;
	public GameObject attackRange_Yellow3;
	YellowRangeAttack3 yellow3RA;
	public GameObject attackRange_Purple;
	PurpleRangeAttack purpleRA;
	public GameObject attackRange_PurpleRed;
	PurpleRedRangeAttack purpleRedRA;
	public GameObject attackRange_PurpleBlue;
	PurpleBlueRangeAttack purpleBlueRA;
	public GameObject attackRange_Orange;
	OrangeRangeAttack orangeRA;
	public GameObject attackRange_OrangeRed;
	OrangeRedRangeAttack orangeRedRA;
	public GameObject attackRange_OrangeYellow;
	OrangeYellowRangeAttack orangeYellowRA;
	public GameObject attackRange_Green;
	GreenRangeAttack greenRA;
	public GameObject attackRange_GreenYellow;
	GreenYellowRangeAttack greenYellowRA;
	public GameObject attackRange_GreenBlue;
	GreenBlueRangeAttack greenBlueRA;
	/// <summary>
	/// The one live attack-range object. Each match in DecideAttack destroys it and spawns a
	/// replacement, and during a drag it is moved to the cursor. On release the reference is
	/// dropped without destroying the object.
	/// </summary>
	GameObject g_attackRange;
	TestRangeAttack testRA;
	SpriteRenderer attackRangeRenderer;
	/// <summary>
	/// Per-colour link counts for the current gesture. DecideAttack reads them, their sum picks the
	/// click clip, and release resets them to 0.
	/// </summary>
	int redAttack;
	int blueAttack;
	int yellowAttack;
	public AudioSource audioSource;
	public AudioClip click01;
	public AudioClip click02;
	public AudioClip click03;
	public float attackSpeed =2;
	/// <summary>
	/// Shared scratch reference. CheckMouseDown points it at the planet just linked before calling
	/// DecideAttack, which reads its state first and then reuses it in its loops.
	/// </summary>
	private PlanetAI planetAI;
	/// <summary>
	/// Creates the single Line instance at z = -1 before any Update can call SetVertexCount on it.
	/// </summary>
	void Awake(){
		
		if(line == null){
			line = (Resources.Load("line") as GameObject).GetComponent<LineRenderer>();
		}
		//ラインレンダーのオブヘブジェクト実例化
		readyCreate = true;
		Line = Instantiate(line, new Vector3(0, 0 ,-1), Quaternion.identity) as LineRenderer;
		// Tapers the line from width 0.02 at its first vertex to 0.01 at the cursor end.
		Line.SetWidth(0.02f, 0.01f);
	}
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		// Once GameState.endGame is set, input is ignored and the line is left as it was last
		// drawn.
		if(GameState.endGame==false){
			CheckMouseDown();
			if(GameState.GetTouchObjList.Count >=1){
				Drawline();
			}else{
				// With no linked planets, zero vertices hides the line.
				Line.SetVertexCount(0);
			}
		}
	}
	void CheckMouseDown(){
		
			
		if(Input.GetMouseButtonDown(0)==true){
			// Cleared so that a planet from the previous gesture is never read in this one.
			planetAI=null;

			//タッチ検知できるなら
			if(readyCreate == true){
				canCreate = true;
				readyCreate = false;
				GetMousePos();
			}else{
				readyCreate = false;
			}
		}
		// Release ends the drag and re-arms readyCreate, so the next press can start a new chain.
		if(Input.GetMouseButtonUp(0)==true){
			canCreate = false;
			readyCreate = true;
				//青攻撃
				if (blueRA!=null){
					blueRA.gameObject.audio.Play();
					blueRA.PlayUpdate();
					blueRA=null;
				//赤攻撃
				}else if (redRA!=null){
					redRA.gameObject.audio.Play();
					redRA.PlayUpdate();
					redRA=null;
				//黄色攻撃
				}else if (yellowRA!=null){
					yellowRA.gameObject.audio.Play();
					yellowRA.PlayUpdate();
					yellowRA=null;
				//緑攻撃
				}else if (greenRA!=null){
					greenRA.gameObject.audio.Play();
					greenRA.PlayUpdate();
					greenRA=null;
				//橙攻撃
				}else if (orangeRA!=null){
					orangeRA.gameObject.audio.Play();
					orangeRA.PlayUpdate();
					orangeRA=null;
				//紫攻撃
				}else if (purpleRA!=null){
					purpleRA.gameObject.audio.Play();
					purpleRA.PlayUpdate();
					purpleRA=null;
				//黄橙攻撃
				}else if (orangeYellowRA!=null){
					orangeYellowRA.gameObject.audio.Play();
					orangeYellowRA.PlayUpdate();
					orangeYellowRA=null;
				//黄緑攻撃
				}else if (greenYellowRA!=null){
					greenYellowRA.gameObject.audio.Play();
					greenYellowRA.PlayUpdate();
					greenYellowRA=null;
				//橙赤攻撃
				}else if (orangeRedRA!=null){
					orangeRedRA.gameObject.audio.Play();
					orangeRedRA.PlayUpdate();
					orangeRedRA=null;
				//紫青攻撃
				}else if (purpleBlueRA!=null){
					purpleBlueRA.gameObject.audio.Play();
					purpleBlueRA.PlayUpdate();
					purpleBlueRA=null;
				//緑青攻撃
				}else if (greenBlueRA!=null){
					greenBlueRA.gameObject.audio.Play();
					greenBlueRA.PlayUpdate();
					greenBlueRA=null;
				//紫赤攻撃
				}else if (purpleRedRA!=null){
					purpleRedRA.gameObject.audio.Play();
					purpleRedRA.PlayUpdate();
					purpleRedRA=null;
				}
				//単体攻撃
				//青青 
				else if (blue2RA!=null){
					blue2RA.gameObject.audio.Play();
					blue2RA.PlayUpdate();
					blue2RA=null;
				}
				//青青青
				else if (blue3RA!=null){
					blue3RA.gameObject.audio.Play();
					blue3RA.PlayUpdate();
					blue3RA=null;
				}
				//黄黄
				else if (yellow2RA!=null){
					yellow2RA.gameObject.audio.Play();
					yellow2RA.PlayUpdate();
					yellow2RA=null;
				}
				//黄黄黄
				else if (yellow3RA!=null){
					yellow3RA.gameObject.audio.Play();
					yellow3RA.PlayUpdate();
					yellow3RA=null;
				}
				//赤赤
				else if (red2RA!=null){
					red2RA.gameObject.audio.Play();
					red2RA.PlayUpdate();
					red2RA=null;
				}
				//赤赤赤
				else if (red3RA!=null){
					red3RA.gameObject.audio.Play();
					red3RA.PlayUpdate();
					red3RA=null;
				}	
				if(testRA!=null){
					testRA.PlayUpdate();
				}
					redAttack=0;
					blueAttack=0;
					yellowAttack=0;
					// Fades the linked planets with a step that grows with link order. For
					// example, three links get 0.5, 1.0 and 1.5 in the order they were linked.
					var touchCount = GameState.GetTouchObjList.Count;
					for (int i = 0; i < touchCount; i++) {
						planetAI = GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
						planetAI.ChangeWhite((i+1)*0.5f);
					}
					var planetCount = GameState.GetGameObjList.Count;
					// Restores the "Player" tag on every planet, so each one can be linked again
					// in the next gesture.
					for (int j = 0; j < planetCount; j++){
					GameState.GetGameObjList[j].tag="Player";
					}
					g_attackRange=null;
					// Emptying the list makes Update hide the line on the next frame.
					GameState.GetTouchObjList.Clear();

			}
			

		// Runs in the same frame as the press, so the first planet can be linked at once.
		if(canCreate==true){
			
				GetMousePos();
					// Moving the line's transform also moves its collider, which serves as the
					// pick-up point at the cursor.
					Line.transform.position = pos;
					var planetCount = GameState.GetGameObjList.Count;
					for (int i = 0; i < planetCount; i++) {
						Vector2 mp;
						mp.x = GameState.GetGameObjList[i].transform.position.x;
						mp.y = GameState.GetGameObjList[i].transform.position.y;
						// Tests each planet's centre against the line's collider. The "Touch" tag
						// keeps a planet from being linked twice in one gesture.
						if(Line.collider2D.OverlapPoint(mp) && GameState.GetGameObjList[i].tag!="Touch") {
							//当たった惑星のAIを検知する
							planetAI = GameState.GetGameObjList[i].GetComponent<PlanetAI>();
							// White planets are passed over and stay available.
							if(planetAI.planetAttackState != (int)PlanetStateMachine.PlanetAttackEnum.White){
								//タグは逐一管理して一度攻撃した惑星はもう攻撃できないようにする
								GameState.GetGameObjList[i].tag="Touch";
								GameState.GetTouchObjList.Add(GameState.GetGameObjList[i]);
								// The clip depends on links made before this one: 0 gives click01,
								// 1 gives click02, 2 gives click03. A fourth or later link plays
								// no click.
								if((yellowAttack+blueAttack+redAttack)==0){
									audioSource.clip =click01;
									audioSource.Play();
								}else if ((yellowAttack+blueAttack+redAttack)==1){
									audioSource.clip =click02;
									audioSource.Play();
								}else if ((yellowAttack+blueAttack+redAttack)==2){
									audioSource.clip =click03;
									audioSource.Play();
								}
								GetAttackRange();
							// Returning here links at most one planet per frame and skips this
							// frame's move of g_attackRange.
							return;
							}
						}
					}
				
				// Keeps the attack-range preview under the cursor while dragging.
				if(g_attackRange !=null){

				g_attackRange.transform.position = Line.transform.position;
				}
			}
		
		}
	/// <summary>
	/// Called right after the new planet is added and its colour counter is still unchanged;
	/// DecideAttack increments the counter itself.
	/// </summary>
	void GetAttackRange(){
		DecideAttack();
	}
	//ドラ作る
	void Drawline () {
		//検知した惑星分　顆がラ
		Line.SetVertexCount(GameState.GetTouchObjList.Count + 1);
		//線の終点は指の位置は
		GetMousePos();
		// Each pass writes vertex i at planet i and vertex i+1 at the cursor, and the next pass
		// overwrites vertex i+1 with the next planet. So with 2 links the vertices end up as
		// planet 0, planet 1, cursor.
		for (int i = 0; i < GameState.GetTouchObjList.Count; i++) {
			Line.SetPosition(i, new Vector3(GameState.GetTouchObjList[i].transform.position.x,GameState.GetTouchObjList[i].transform.position.y,-1f));
			Line.SetPosition(i + 1, new Vector3(pos.x,pos.y,-1f));
		}
	}
	/// <summary>
	/// タッチした座標値をマウスの座標値を取得し、ラインの座標値と同一とする
	/// </summary>
	void GetMousePos(){
			pos = Input.mousePosition;
			// Sets the depth from camera to world z = 0 so that ScreenToWorldPoint lands on the
			// planets' plane.
			pos.z = -Camera.main.transform.position.z;
			
			pos = Camera.main.ScreenToWorldPoint(pos);
			// Flattens the result so that later 2D overlap tests and line positions share z = 0.
			pos.z = 0;
	}
	/// <summary>
	/// Blocks run in order, and each match destroys and replaces g_attackRange, so the last match
	/// wins. Example: link blue, then red, then yellow. Blue spawns the blue range. Red spawns red,
	/// then purple replaces it. Yellow spawns yellow, then purple, orange and green each replace it
	/// in turn, and finally the rainbow block picks one at random. Four or more links of one colour
	/// match only its single-colour block.
	/// </summary>
	void DecideAttack(){
		int touchCount;
		if(planetAI.planetAttackState==(int)PlanetStateMachine.PlanetAttackEnum.White){
			print ("white");
		}
		if(planetAI.planetAttackState==(int)PlanetStateMachine.PlanetAttackEnum.Yellow){
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Yellow);
				yellowRA =g_attackRange.GetComponent<YellowRangeAttack>();
				yellowAttack++;

		}
		
		if(planetAI.planetAttackState==(int)PlanetStateMachine.PlanetAttackEnum.Red){
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Red);
				redRA =g_attackRange.GetComponent<RedRangeAttack>();
				redAttack++;

		}
		if(planetAI.planetAttackState==(int)PlanetStateMachine.PlanetAttackEnum.Blue){
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Blue);
				blueRA =g_attackRange.GetComponent<BlueRangeAttack>();
				blueAttack++;

		}
			//青二個 青二重単体攻撃
			if(blueAttack==2){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeBlue2();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Blue2);
				blue2RA =g_attackRange.GetComponent<BlueRangeAttack2>();
			}
			else if(blueAttack==3){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeBlue3();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Blue3);
				blue3RA =g_attackRange.GetComponent<BlueRangeAttack3>();
				// The triple blue, yellow and red blocks also set global GameState values, besides
				// spawning their object.
				GameState.changPlanetCDbool=true;
				GameState.changPlanetCD=0.3f;
				}
			if(yellowAttack==2){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeYellow2();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Yellow2);
				yellow2RA =g_attackRange.GetComponent<YellowRangeAttack2>();
			}
			else if(yellowAttack==3){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeYellow3();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Yellow3);
				yellow3RA =g_attackRange.GetComponent<YellowRangeAttack3>();
				GameState.protection=true;
				}
			if(redAttack==2){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeRed2();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Red2);
				red2RA =g_attackRange.GetComponent<RedRangeAttack2>();
			}
			else if(redAttack==3){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeRed3();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Red3);
				red3RA =g_attackRange.GetComponent<RedRangeAttack3>();
				GameState.bonusDamagebool=true;
				GameState.bonusDamage=5;
				}
			//青赤 紫
			if(blueAttack==1 && redAttack ==1){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangePurple();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Purple);
				purpleRA =g_attackRange.GetComponent<PurpleRangeAttack>();
				}
			if(blueAttack==1 && redAttack ==2){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeRedPurple();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_PurpleRed);
				purpleRedRA =g_attackRange.GetComponent<PurpleRedRangeAttack>();
				}
			if(blueAttack==2 && redAttack ==1){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeBluePurple();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_PurpleBlue);
				purpleBlueRA =g_attackRange.GetComponent<PurpleBlueRangeAttack>();
				}
			//黄赤橙
			if(yellowAttack==1 && redAttack ==1){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeOrange();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Orange);
				orangeRA =g_attackRange.GetComponent<OrangeRangeAttack>();
				}
			if(yellowAttack==2 && redAttack ==1){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeYellowOrange();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_OrangeYellow);
				orangeYellowRA =g_attackRange.GetComponent<OrangeYellowRangeAttack>();
				}
			if(yellowAttack==1 && redAttack ==2){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeRedOrange();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_OrangeRed);
				orangeRedRA =g_attackRange.GetComponent<OrangeRedRangeAttack>();
				}
			//黄青緑
			if(yellowAttack==1 && blueAttack ==1){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeGreen();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_Green);
				greenRA =g_attackRange.GetComponent<GreenRangeAttack>();
				}
			if(yellowAttack==2 && blueAttack ==1){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeYellowGreen();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_GreenYellow);
				greenYellowRA =g_attackRange.GetComponent<GreenYellowRangeAttack>();
				}
			if(yellowAttack==1 && blueAttack ==2){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeBlueGreen();
				}
				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
				g_attackRange =NGUITools.AddChild(UI_root, attackRange_GreenBlue);
				greenBlueRA =g_attackRange.GetComponent<GreenBlueRangeAttack>();
				}
			//虹ランダム攻撃
				if(yellowAttack==1 && blueAttack ==1&& redAttack==1){
				touchCount = GameState.GetTouchObjList.Count;
				for (int i = 0; i < touchCount; i++) {
				planetAI =GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
				planetAI.ChangeRainbow();
				}

				//攻撃連続で撃てないようする
				Destroy(g_attackRange);
					// The integer overload excludes the maximum and returns 0, 1 or 2: 1 gives
					// triple blue, 2 gives triple yellow, 0 gives triple red. Unlike the direct
					// triple blocks, this path sets no GameState values.
					int randomPick =Random.Range(0,3);
					if(randomPick ==1){
						g_attackRange =NGUITools.AddChild(UI_root, attackRange_Blue3);
						blue3RA =g_attackRange.GetComponent<BlueRangeAttack3>();
					}else if(randomPick ==2){
						g_attackRange =NGUITools.AddChild(UI_root, attackRange_Yellow3);
						yellow3RA =g_attackRange.GetComponent<YellowRangeAttack3>();
					}else{
						g_attackRange =NGUITools.AddChild(UI_root, attackRange_Red3);
						red3RA =g_attackRange.GetComponent<RedRangeAttack3>();
					}
				}
			
	}
	IEnumerator Attack(){
		//撃った瞬間どちらの状態でもない状態にする（攻撃連続技字備えないようする）
		canCreate = false;
		readyCreate = true;
		//対象が透過した時、いるくリア
		if(currentTarget == null) {
			currentTarget = null;
		}
		//(1+レベルの和)
		int attackLevel = 1;
		int count = GameState.GetTouchObjList.Count;
		for (int i = 0; i < count; i++) {
			PlanetAI info = GameState.GetTouchObjList[i].GetComponent<PlanetAI>();
			attackLevel += info.level;
		}

		yield return null;
	}
}
