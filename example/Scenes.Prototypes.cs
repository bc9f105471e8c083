/*
 * Builds the prototype scenes, each a static method that starts from MainCamera and Root, then
 * adds sprites, buttons and behaviour components and wires their fields by hand to the objects
 * made beside them. ProtoSlide prepares a position tween that stays disabled until something
 * enables it. ProtoEnemy assembles one enemy for the tutorial scene. The scenes share no state, so
 * each method stands alone.
 */
using UnityEngine;

/// <summary>The prototype scenes.</summary>
public static partial class Scenes
{
	/// <summary>
	/// Tweens from the object's current local position to that position moved by (dx, dy). For
	/// example, ProtoSlide(option, 0, 200, 0.3f) on an object at (x, y) ends at (x, y + 200) after
	/// 0.3 seconds; it is returned disabled so it does not play at start.
	/// </summary>
	static TweenPosition ProtoSlide(GameObject go, float dx, float dy, float duration)
	{
		TweenPosition t = Add<TweenPosition>(go);
		t.from = go.transform.localPosition;
		t.to = t.from + new Vector3(dx, dy, 0);
		t.duration = duration;
		t.enabled = false;
		return t;
	}

	static void StartTest()
	{
		MainCamera();
		GameObject root = Root();
		Add<PlayBGEffectGame>(Texture(root, "Background", 0, 0).gameObject);
		Add<ChangeScene>(Texture(root, "Transition", 0, 0).gameObject);
		Add<BtnStart>(Button(root, "Btn_Start", 0, 0));

		// The option button carries its panel below the screen and slides it up on alternate releases.
		GameObject option = Box(Sprite(root, "Btn_Option", 560, -340, "Btn_Option").gameObject, 120, 80).gameObject;
		Sprite(option, "OptionPanel", 0, -160, "OptionPanel");
		// Called after the panel is parented, so the tween moves the button and its panel
		// together.
		ProtoSlide(option, 0, 200, 0.3f);
		Add<BtnOption>(option);
		GameObject settings = Box(Sprite(root, "Btn_OptionSettings", -560, -340, "Btn_OptionSettings").gameObject, 120, 80).gameObject;
		ProtoSlide(settings, 20, 0, 0.2f);
		Add<BtnOptionSettings>(settings);

		// A settings sheet on the Default layer: its top 200 pixels show at the bottom of the screen,
		// and Setting lifts it 3 world units (1200 pixels) to cover the screen.
		GameObject sheet = Sprite(root, "Setting", 0, -1000, "Setting").gameObject;
		// Layer 0 is the Default layer named in the comment above.
		sheet.layer = 0;
		Box(sheet, 400, 1600);
		Add<Setting>(sheet);

		GameObject face = new GameObject("InterFace");
		GUITexture gui = Add<GUITexture>(face);
		gui.texture = Tex("InterFace");
		gui.pixelInset = new Rect(0, 0, 1024, 768);
		InterFaceSetting fit = Add<InterFaceSetting>(face);
		// The explicit cast throws if the texture Tex returned is not a Texture2D.
		fit.sprite = (Texture2D)gui.texture;
		fit.spriteRenderer = gui;

		// The table is built in memory: a CSV header row and two enemy rows with name, hp and
		// speed.
		Add<LineReader>(new GameObject("LineReader")).testTxt = new TextAsset { name = "EnemyTable", text = "name,hp,speed\nEnemy_01,30,0.2\nEnemy_02,60,0.3" };
		Add<GameControl>(new GameObject("GameControl"));
	}

	static void FirstScene()
	{
		MainCamera();
		GameObject root = Root();
		Sprite(root, "Title", 0, 250, "FirstScene");
		string[] names = { "Achievement", "Stage", "Shop", "Upgrade", "Button1", "Btn_1", "Btn_2", "Btn_3" };
		// Lays the eight buttons out in two rows of four, 300 pixels apart horizontally and 150
		// vertically: i % 4 picks the column and i / 4 the row. Index 5 (Btn_1) lands at (-450 +
		// 300, 100 - 150) = (-150, -50).
		for (int i = 0; i < names.Length; i++) Add<BtnSelect>(Button(root, names[i], -450 + i % 4 * 300, 100 - i / 4 * 150));
		Add<BtnBack>(Button(root, "Btn_Back", -560, 340, 120, 80));
	}

	/// <summary>
	/// Stage and UpgradeTest share ProtoBack and differ only in the title sprite.
	/// </summary>
	static void Stage() { ProtoBack("Stage"); }

	static void UpgradeTest() { ProtoBack("Upgrade"); }

	static void ProtoBack(string title)
	{
		MainCamera();
		GameObject root = Root();
		Sprite(root, "Title", 0, 250, title);
		Add<BtnBack>(Button(root, "Btn_Back", -560, 340, 120, 80));
	}

	/// <summary>
	/// Hangs a Blood slider 60 below the sprite and an attack label 60 above it, and animates four
	/// frames named from Enemy_01_. home goes into monPlanet and root into root.
	/// </summary>
	static EnemyAI ProtoEnemy(GameObject root, string name, float x, float y, GameObject home)
	{
		UISprite s = Sprite(root, name, x, y, "Enemy_01_0");
		Add<UISlider>(Child(s.gameObject, "Blood", 0, -60));
		EnemyAI ai = Add<EnemyAI>(s.gameObject);
		ai.attackLab = Label(s.gameObject, "AttackLabel", 0, 60).gameObject;
		ai.enemySprite = s;
		ai.spriteName = "Enemy_01_";
		ai.spriteNum = 4;
		ai.monPlanet = home;
		ai.root = root;
		return ai;
	}

	static void Tutorial_6()
	{
		MainCamera();
		GameObject root = Root();
		GameObject home = Sprite(root, "MonPlanet", 0, 0, "MonPlanet").gameObject;
		Add<GameState>(new GameObject("GameState")).monPlanet = home;
		Tutorial_1 guide = Add<Tutorial_1>(new GameObject("Tutorial_1"));

		// The guide's three hints fade in when shown and out when the guide reverses them.
		for (int i = 0; i < 3; i++)
		{
			// i + 1 numbers the hints from 1, giving Tutorial_Img1 with tutorial_guide_01 up to
			// Tutorial_Img3 with tutorial_guide_03.
			UISprite hint = Sprite(root, "Tutorial_Img" + (i + 1), 0, -250, "tutorial_guide_0" + (i + 1));
			TweenAlpha fade = Add<TweenAlpha>(hint.gameObject);
			fade.from = 0;
			fade.to = 1;
			fade.duration = 0.5f;
			hint.gameObject.SetActive(false);
			// Indexes guide.img directly, so the array must already hold at least three elements.
			guide.img[i] = hint.gameObject;
		}

		PlanetAI ai = Planet(root, "Planet", 250, 0);
		ai.uiroot = root;
		// The planet starts inactive; the guide holds both its object and its PlanetAI.
		ai.gameObject.SetActive(false);
		guide.Planet = ai.gameObject;
		guide.planetAI = ai;

		guide.enemyAI = ProtoEnemy(root, "Enemy", -300, 150, home);
		guide.Enemy = guide.enemyAI.gameObject;
		guide.Enemy2 = ProtoEnemy(root, "Enemy2", -300, -100, home).gameObject;
		// Only the second enemy starts inactive; the first is active from the start.
		guide.Enemy2.SetActive(false);
		guide.StarY = Sprite(root, "StarY", 0, 250, "YellowStar").gameObject;
	}

	static void TestScene_3()
	{
		MainCamera();
		GameObject root = Root();
		Sprite(root, "PressToStart", 0, 0, "PressToStart");
		Add<OnPress>(new GameObject("OnPress"));
	}

	/// <summary>A sprite scene: the camera keeps 0.8 world units across, so 1600 pixels a unit at 1280x800.</summary>
	static void TestScene_4()
	{
		Add<TodoCameraFixedWidth>(MainCamera().gameObject).m_width = 0.8f;
		GameObject go = new GameObject("StartGame");
		// At 1600 pixels a unit, -0.1 puts the sprite 160 pixels below the centre.
		go.transform.position = new Vector3(0, -0.1f, 0);
		SpriteRenderer sr = Add<SpriteRenderer>(go);
		StartGame start = Add<StartGame>(go);
		start.startGame = new Sprite[] { new Sprite { name = "StartGame_Up" }, new Sprite { name = "StartGame_Down" } };
		// Index 0 (StartGame_Up) is shown first.
		sr.sprite = start.startGame[0];
		start._spriteRender = sr;
		// 0.2 by 0.08 world units is 320 by 128 pixels at 1600 pixels a unit.
		Box(go, 0.2f, 0.08f);
	}
}
