using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The prototype scenes and the small scripts, then the rules they rest on.</summary>
public class PrototypeTests
{
	static string Output(Action run)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { run(); }
		finally { Console.SetOut(old); }
		return log.ToString().Replace("\r", "");
	}

	static Vector3 At(string name) { return Play.Find(name).transform.localPosition; }

	static string Shown(string name) { return Play.Get<UITexture>(name).mainTexture.name; }

	/// <summary>Tutorial_6 after its two guide clicks (planet out), with the round's loop on as after a played round.</summary>
	static GameObject TutorialRound()
	{
		Play.Load("Tutorial_6");
		PlayerPrefs.SetInt("GamePlayTest", 2);
		Play.Do("click 640 400", "click 640 400", "frames 3");
		GameState.GetEnemyObjList.Add(Play.Find("Enemy"));
		GameState.GetEnemyObjList.Add(Play.Find("Enemy2"));
		return Play.Find("UI Root");
	}

	/// <summary>CreatePlanet with its planet left empty, set as the state GameState runs, as a caller would.</summary>
	static CreatePlanet Placing()
	{
		CreatePlanet create = Scenes.Add<CreatePlanet>(new GameObject("CreatePlanet"));
		GameState.GetInstance.stateMachine.SetCurrenState(create);
		return create;
	}

	[Fact]
	public void PrototypeButtonsActOnPressAndRelease()
	{
		// StartTest: the option panel toggles, the settings button slides while held, the sheet
		// rises 3 units and comes back, and Start goes through LoadingScene to the round.
		Play.Load("StartTest");
		Play.Do("tap Btn_Option", "wait 0.5");
		Assert.Equal(-140f, At("Btn_Option").y, 2);
		Play.Do("tap Btn_Option", "wait 0.5");
		Assert.Equal(-340f, At("Btn_Option").y, 2);
		Play.Do("down 80 60", "frames 10");
		Assert.Equal(-540f, At("Btn_OptionSettings").x, 2);
		Play.Do("up", "frames 10");
		Assert.Equal(-560f, At("Btn_OptionSettings").x, 2);
		float y = Play.Find("Setting").transform.position.y;
		Play.Do("click 640 100", "wait 1");
		Assert.Equal(y + 3, Play.Find("Setting").transform.position.y, 3);
		Play.Do("click 640 100", "wait 1");
		Assert.Equal(y, Play.Find("Setting").transform.position.y, 3);
		Play.Do("down 640 400", "frames 3");
		Assert.True(Play.Find("Btn_Start").transform.localScale.x > 1);
		Play.Do("up");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Play.Do("wait 2");
		Assert.Equal("GamePlayTest", Application.loadedLevelName);

		// SelectScene: the arrows ride on the screen's edges and page the camera right, right, left, left.
		Play.Load("SelectScene");
		float[] pages = { 3.2f, 6.4f, 3.2f, 0 };
		for (int i = 0; i < 4; i++)
		{
			Play.Do(i < 2 ? "click 1240 400" : "click 40 400", "wait 1.1");
			Assert.Equal(pages[i], Camera.main.transform.position.x, 3);
		}

		// TestScene_3 loads TestScene_4 through LoadingScene on a press; StartGame swaps its sprite
		// on press and loads TestScene_3 on release.
		Play.Load("TestScene_3");
		Play.Do("click 200 200");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Play.Do("wait 2");
		Assert.Equal("TestScene_4", Application.loadedLevelName);
		Play.Do("down 640 240");
		Assert.Equal("StartGame_Down", Play.Get<SpriteRenderer>("StartGame").sprite.name);
		Play.Do("up");
		Assert.Equal("TestScene_3", Application.loadedLevelName);

		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TransitionsAndBackdropsRunTheirFrames()
	{
		// A backdrop set to start further on still shows the first frames once it wraps.
		BtnStart.ChangeScene = false;
		Play.Start();
		Application.LoadLevel("StartTest");
		Play.Do("frames 1");
		Play.Get<PlayBGEffectGame>("Background").minItem = 28;
		Play.Do("wait 2.5");
		Assert.Equal("Background_0000", Shown("Background"));

		// StartTest: the backdrop cycles a frame a second and pauses while the transition plays
		// into the preloaded SelectScene.
		SelectScene.ChangeScene = false;
		Play.Load("StartTest");
		Play.Do("wait 2.5");
		Assert.Equal("Background_0002", Shown("Background"));
		BtnStart.ChangeScene = true;
		Play.Do("wait 0.5");
		Assert.StartsWith("Transitions_", Shown("Transition"));
		Assert.Equal("Background_0002", Shown("Background"));
		Play.Do("wait 1.2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
		Assert.False(BtnStart.ChangeScene);

		// SelectScene: the intro plays once and hides; the flag plays the transition into FirstScene.
		Play.Do("frames 10");
		Assert.StartsWith("Transitions_", Shown("SelectInterfaceStart"));
		Play.Do("wait 1.5");
		Assert.Null(Play.Find("SelectInterfaceStart"));
		SelectScene.ChangeScene = true;
		Play.Do("wait 1.7");
		Assert.Equal("FirstScene", Application.loadedLevelName);
		Assert.False(SelectScene.ChangeScene);

		// StartScene: 20 effect sprites drift, shrink and fade; the backdrop jumps back at BackCheck.
		Play.Load("StartScene");
		Play.Do("wait 1");
		var effects = Engine.Objects.Where(go => go.name == "BG_Effect(Clone)").Select(go => go.GetComponent<UISprite>()).ToList();
		Assert.Equal(20, effects.Count);
		Assert.Contains(effects, e => e.transform.localPosition != Vector3.zero);
		Assert.Contains(effects, e => e.width < 16);
		Assert.Contains(effects, e => e.alpha < 1);
		Play.Do("wait 2");
		Assert.True(At("BackGround").y > 4000);

		// Tutorial_6: the planet's evolution effect (Explosion), a damage label and a point, as
		// their callers would make them, remove themselves when done.
		Play.Load("Tutorial_6");
		Play.Do("click 640 400", "click 640 400", "frames 2");
		Assert.NotNull(Play.Find("Evolution(Clone)"));
		GameObject root = Play.Find("UI Root");
		Scenes.Add<AttackLabel>(Scenes.Label(root, "Damage", 0, 0).gameObject);
		Scenes.Add<Point>(Scenes.Sprite(root, "Point", 10, 0, "point").gameObject).planet = Play.Find("Planet");
		Play.Do("frames 1");
		Assert.Equal(At("Planet").x - 10, At("Point").x, 2);
		Play.Do("wait 1");
		Assert.Null(Play.Find("Evolution(Clone)"));
		Play.Do("wait 1");
		Assert.Null(Play.Find("Damage"));
		Assert.NotNull(Play.Find("Point"));
		Play.Do("wait 1");
		Assert.Null(Play.Find("Point"));

		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ScreensFitTheDesignSize()
	{
		Play.Load("StartTest");
		Assert.Equal(800, Play.Get<UIRoot>("UI Root").manualHeight);
		Rect inset = Play.Get<GUITexture>("InterFace").pixelInset;
		Assert.Equal(1280f, inset.width, 2);
		Assert.Equal(800f, inset.height, 2);
		Play.Load("TestScene_4");
		Assert.Equal(0.25f, Camera.main.orthographicSize, 4);

		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void GuidedTutorialStepsThroughItsClicks()
	{
		Play.Load("Tutorial_6");
		Assert.Null(Play.Find("Planet"));
		Assert.Null(Play.Find("StarY"));
		Assert.Null(Play.Find("Tutorial_Img1"));
		Assert.False(Play.Get<EnemyAI>("Enemy").isPlay);
		Play.Do("click 640 400", "wait 0.6");
		Assert.Equal(1f, Play.Get<UISprite>("Tutorial_Img1").alpha);
		Play.Do("click 640 400", "frames 2");
		Assert.NotEqual("PN_Complete", Play.Get<UISprite>("Planet").spriteName);
		Assert.NotNull(Play.Find("Enemy2"));
		Assert.NotNull(Play.Find("StarY"));
		Play.Do("wait 0.6");
		Assert.Equal(0f, Play.Get<UISprite>("Tutorial_Img1").alpha);
		Assert.Equal(0f, Play.Get<UISprite>("Tutorial_Img2").alpha);

		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PublicCallsNothingInTheGameMakes()
	{
		GameControl.thisLevel = 0;
		string log = Output(() => Play.Load("StartTest"));
		Assert.Contains("name\nhp\nspeed\nEnemy_01\n30\n0.2\nEnemy_02\n60\n0.3\n", log);
		Assert.Equal(1, GameControl.thisLevel);

		GameObject root = TutorialRound();
		PlanetAI planet = Play.Get<PlanetAI>("Planet");
		int level = planet.level;
		planet.SetKillEnemy(1);
		Assert.Equal(level, planet.level);
		planet.SetKillEnemy(1);
		planet.SetKillEnemy(1);
		Assert.Equal(level + 2, planet.level);

		// A test range attack over the first enemy only.
		UISprite range = Scenes.Sprite(root, "TestRange", -300, 150, "range_0");
		range.atlas = Scenes.Atlas(range.gameObject, "range_0", "range_1", "range_2");
		range.enabled = false;
		UISpriteAnimation anim = Scenes.Add<UISpriteAnimation>(range.gameObject);
		anim.loop = false;
		anim.enabled = false;
		Scenes.Add<CircleCollider2D>(range.gameObject).radius = 100;
		TestRangeAttack attack = Scenes.Add<TestRangeAttack>(range.gameObject);
		Play.Do("frames 1");
		attack.PlayUpdate();
		Assert.Equal(20f, Play.Get<EnemyAI>("Enemy").hp);
		Assert.Equal(30f, Play.Get<EnemyAI>("Enemy2").hp);
		Play.Do("wait 0.3");
		Assert.Null(Play.Find("TestRange"));

		// CreatePlanet drags a copy of the "planet" resource and keeps it, once, on a free spot.
		CreatePlanet create = Placing();
		Play.Do("down 900 600", "move 1000 650", "up");
		Assert.Equal(0.9f, create.Planet.transform.position.x, 3);
		Assert.Equal(0.625f, create.Planet.transform.position.y, 3);
		Play.Do("wait 1");
		Assert.NotNull(create.Planet.GetComponent<PlanetAI>());
		Assert.Single(GameState.GetGameObjList, create.Planet);

		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData("Achievement", "FirstScene", "Achievement")]
	[InlineData("Shop", "FirstScene", "Shop")]
	[InlineData("Stage", "Tutorial_6", "loaded LoadingScene")]
	[InlineData("Button1", "Tutorial_6", "loaded LoadingScene")]
	[InlineData("Upgrade", "Upgrade", "loaded Upgrade")]
	[InlineData("Btn_1", "SelectScene", "loaded SelectScene")]
	[InlineData("Btn_2", "GamePlayTest", "loaded GamePlayTest")]
	[InlineData("Btn_3", "Stage", "loaded Stage")]
	public void BtnSelect_ActsOnItsName(string button, string scene, string line)
	{
		Play.Load("FirstScene");
		string log = Output(() => Play.Do("tap " + button, "wait 2"));
		Assert.Contains(line + "\n", log);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("FirstScene", "SelectScene")]
	[InlineData("Stage", "SelectScene")]
	[InlineData("Upgrade", "SelectScene")]
	[InlineData("SelectScene", "StartTest")]
	[InlineData("Tutorial_6", "Tutorial_6")]
	public void BtnBack_GoesToTheParentScene(string from, string to)
	{
		Play.Load(from);
		GameObject back = Play.Find("Btn_Back");
		if (back == null || back.GetComponent<BtnBack>() == null)
		{
			// SelectScene's back button is ButtonManager's and Tutorial_6 has none: one placed by hand.
			back = Scenes.Button(Play.Find("UI Root"), "BackTest", 560, -360, 120, 60);
			Scenes.Add<BtnBack>(back);
		}
		Play.Do("tap " + back.name, "frames 1");
		Assert.Equal(to, Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Planet")]
	[InlineData("Enemy")]
	public void CreatePlanet_RefusesAnOccupiedSpot(string occupant)
	{
		TutorialRound();
		CreatePlanet create = Placing();
		Vector3 p = Camera.main.WorldToScreenPoint(Play.Find(occupant).transform.position);
		Play.Do("down 900 600", "move " + (int)p.x + " " + (int)p.y, "up", "wait 1");
		Assert.True(create.Planet == null);
		Assert.Single(GameState.GetGameObjList);
		// Set again, it places a new copy on a free spot.
		GameState.GetInstance.stateMachine.SetCurrenState(create);
		Play.Do("down 900 600", "move 1000 650", "up", "wait 1");
		Assert.Single(GameState.GetGameObjList, create.Planet);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(1280, 720, 800)]
	[InlineData(1024, 768, 960)]
	public void SZUIRootScale_KeepsTheWidthOnNarrowScreens(int width, int height, int manualHeight)
	{
		Play.Start();
		Screen.width = width;
		Screen.height = height;
		Application.LoadLevel("Stage");
		Play.Do("frames 1");
		Assert.Equal(manualHeight, Play.Get<UIRoot>("UI Root").manualHeight);
	}
}
