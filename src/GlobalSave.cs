/*
 * Keeps one persistent object that plays background music and seeds the saved game data. Awake
 * keeps the first instance and destroys later copies, and Start makes the survivor persist across
 * scenes, writes default PlayerPrefs values, starts the title music and schedules cleanup. Update
 * then swaps between the title and gameplay tracks as the loaded scene changes, fading volume with
 * coroutines, and counts clicks into a saved total.
 */
using UnityEngine;
using System.Collections;

public class GlobalSave : MonoBehaviour {
	public AudioClip StartScene;
	public AudioClip PlayScene;
	public AudioClip ClickFX;
	AudioSource aSource;
	/// <summary>
	/// Loaded from the saved "Money" value in Start and static, so other scripts can read it
	/// without a reference.
	/// </summary>
	public static int money; 
	/// <summary>
	/// True while the title track should play. Update flips it on entering or leaving GamePlayTest,
	/// so each switch happens once rather than every frame.
	/// </summary>
	bool canPlay = true;
	int touchNum;
	static GlobalSave globalSave;
	public static GlobalSave GetInstance{
		get{
			if (globalSave == null) {
				globalSave = new GlobalSave();
			}
			return globalSave;
		}
	}
	
	
	/// <summary>
	/// The first instance becomes the shared one. Any later copy destroys its own GameObject, so
	/// only one music player exists.
	/// </summary>
	void Awake () {
		if (globalSave == null) {
			globalSave = gameObject.GetComponent <GlobalSave>();
				} else {
			Destroy (gameObject);
		}
	}
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		
		aSource = gameObject.GetComponent<AudioSource> ();
		ChangeStart ();

		// GetInt returns 0 when the key is absent, and writing it back makes the key exist from
		// the first run on.
		money = PlayerPrefs.GetInt ("Money");
		PlayerPrefs.SetInt ("Money", money);
		
		// Each default is written only when its key is missing, so saved progress survives
		// restarts.
		if (!PlayerPrefs.HasKey ("MonLevel"))
			PlayerPrefs.SetInt ("MonLevel", 1);
		if (!PlayerPrefs.HasKey ("MonEXP"))
			PlayerPrefs.SetInt ("MonEXP", 0);
		if (!PlayerPrefs.HasKey ("SkillPoint"))
			PlayerPrefs.SetInt ("SkillPoint", 1);
		
		if (!PlayerPrefs.HasKey ("Leval_b1"))
			PlayerPrefs.SetInt ("Leval_b1", 1);
		if (!PlayerPrefs.HasKey ("Leval_r1"))
			PlayerPrefs.SetInt ("Leval_r1", 1);
		if (!PlayerPrefs.HasKey ("Leval_y1"))
			PlayerPrefs.SetInt ("Leval_y1", 1);	
		if (!PlayerPrefs.HasKey ("Leval_b2"))
			PlayerPrefs.SetInt ("Leval_b2", 1);
		if (!PlayerPrefs.HasKey ("Leval_r2"))
			PlayerPrefs.SetInt ("Leval_r2", 1);
		if (!PlayerPrefs.HasKey ("Leval_y2"))
			PlayerPrefs.SetInt ("Leval_y2", 1);
		if (!PlayerPrefs.HasKey ("Leval_b3"))
			PlayerPrefs.SetInt ("Leval_b3", 1);
		if (!PlayerPrefs.HasKey ("Leval_r3"))
			PlayerPrefs.SetInt ("Leval_r3", 1);
		if (!PlayerPrefs.HasKey ("Leval_y3"))
			PlayerPrefs.SetInt ("Leval_y3", 1);	
		
		if(!PlayerPrefs.HasKey ("Leval_orange"))
			PlayerPrefs.SetInt ("Leval_orange", 1);
		if(!PlayerPrefs.HasKey ("Leval_green"))
			PlayerPrefs.SetInt ("Leval_green", 1);
		if(!PlayerPrefs.HasKey ("Leval_purple"))
			PlayerPrefs.SetInt ("Leval_purple", 1);

		if(!PlayerPrefs.HasKey ("Leval_pb"))
			PlayerPrefs.SetInt ("Leval_pb", 1);
		if(!PlayerPrefs.HasKey ("Leval_pr"))
			PlayerPrefs.SetInt ("Leval_pr", 1);
		if(!PlayerPrefs.HasKey ("Leval_or"))
			PlayerPrefs.SetInt ("Leval_or", 1);
		if(!PlayerPrefs.HasKey ("Leval_oy"))
			PlayerPrefs.SetInt ("Leval_oy", 1);
		if(!PlayerPrefs.HasKey ("Leval_gb"))
			PlayerPrefs.SetInt ("Leval_gb", 1);
		if(!PlayerPrefs.HasKey ("Leval_gy"))
			PlayerPrefs.SetInt ("Leval_gy", 1);
				
				
		if (!PlayerPrefs.HasKey ("AchiveClear"))
			PlayerPrefs.SetInt ("AchiveClear", 0);
		if (!PlayerPrefs.HasKey ("AchiveNotClear"))
			PlayerPrefs.SetInt ("AchiveNotClear", 10);
		
		
		if (!PlayerPrefs.HasKey ("KillEnemyNum"))
			PlayerPrefs.SetInt ("KillEnemyNum", 0);
		if (!PlayerPrefs.HasKey ("KillBossNum"))
			PlayerPrefs.SetInt ("KillBossNum", 0);
		if (!PlayerPrefs.HasKey ("PlayGameNum"))
			PlayerPrefs.SetInt ("PlayGameNum", 0);
		if (!PlayerPrefs.HasKey ("TouchNum"))
			PlayerPrefs.SetInt ("TouchNum", 0);
		
		
		
		if (!PlayerPrefs.HasKey ("Achive_01"))
		PlayerPrefs.SetInt ("Achive_01", 0);
		if (!PlayerPrefs.HasKey ("Achive_02"))
			PlayerPrefs.SetInt ("Achive_02", 0);
		if (!PlayerPrefs.HasKey ("Achive_03"))
			PlayerPrefs.SetInt ("Achive_03", 0);
		if (!PlayerPrefs.HasKey ("Achive_04"))
			PlayerPrefs.SetInt ("Achive_04", 0);
		if (!PlayerPrefs.HasKey ("Achive_05"))
			PlayerPrefs.SetInt ("Achive_05", 0);
		if (!PlayerPrefs.HasKey ("Achive_06"))
			PlayerPrefs.SetInt ("Achive_06", 0);
		if (!PlayerPrefs.HasKey ("Achive_07"))
			PlayerPrefs.SetInt ("Achive_07", 0);
		if (!PlayerPrefs.HasKey ("Achive_08"))
			PlayerPrefs.SetInt ("Achive_08", 0);
		if (!PlayerPrefs.HasKey ("Achive_09"))
			PlayerPrefs.SetInt ("Achive_09", 0);
		if (!PlayerPrefs.HasKey ("Achive_10"))
			PlayerPrefs.SetInt ("Achive_10", 0);
		
		
		// Unlike the keys above, these are overwritten on every launch: Scene1_1 becomes 1, and
		// Scene1_2 through Scene1_5 become 0.
		PlayerPrefs.SetInt ("Scene1_1", 1);
		PlayerPrefs.SetInt ("Scene1_2", 0);
		PlayerPrefs.SetInt ("Scene1_3", 0);
		PlayerPrefs.SetInt ("Scene1_4", 0);
		PlayerPrefs.SetInt ("Scene1_5", 0);
		
		// CleanAll first runs after 10 seconds and then repeats every 10 seconds.
		InvokeRepeating ("CleanAll", 10, 10);
	}
	
	void CleanAll(){
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "GamePlayTest") {
			if (canPlay) {
				StartCoroutine(MusicMinusVolum());
				ChangeClip (PlayScene);
				canPlay = false;
			}
		} else if (!canPlay) {
			StartCoroutine(MusicMinusVolum());
			ChangeClip (StartScene);
			canPlay = true;
		}
		
		// Each press of the primary mouse button adds one to the saved TouchNum total.
		if (Input.GetMouseButtonDown (0)) {
			touchNum = PlayerPrefs.GetInt ("TouchNum");
			PlayerPrefs.SetInt("TouchNum", touchNum+1);
		}
	}
	

	
	void ChangeClip(AudioClip clip){
		// A fade still running would fight the new one, so it is stopped first.
		StopAllCoroutines ();
		// MusicAddVolum checks the volume and yields before the next line adds 0.1. The fade
		// therefore starts at 0.1 and gains 0.1 every 0.4 seconds, reaching 1 after about 3.6
		// seconds.
		aSource.volume = 0 ;
		StartCoroutine (MusicAddVolum ());
		aSource.volume += 0.1f;
		aSource.clip = clip;
		aSource.Play ();
	}
	
	void ChangeStart(){
		aSource.volume = 0 ;
		StartCoroutine (MusicAddVolum ());
		aSource.clip = StartScene;
		aSource.Play ();
	}
	
	/// <summary>
	/// From 0, the loop needs about ten steps of 0.1, one every 0.4 seconds, which takes about 4
	/// seconds.
	/// </summary>
	IEnumerator MusicAddVolum(){
		while (aSource.volume < 1)
		{
			yield return new WaitForSeconds(0.4f);
			aSource.volume += 0.1f;
		}
		
			yield return null;
	}

	/// <summary>
	/// Works like the fade-in in reverse, lowering the volume by 0.1 every 0.4 seconds until it is
	/// at or below 0.
	/// </summary>
	IEnumerator MusicMinusVolum(){
		while (aSource.volume > 0)
		{
			yield return new WaitForSeconds(0.4f);
			aSource.volume -= 0.1f;
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Plays the source the caller passes, using whatever clip and volume are already set on it.
	/// </summary>
	public void PlayFX(AudioSource audioSurce){
		audioSurce.Play();
	}
	
	
	
}
