/*
 * Builds five menu scenes in code, each registered by name in Scenes.Register. Every builder
 * starts with MainCamera and Root, so the x, y given to the helpers are NGUI pixels from the
 * screen centre. It then wires the game's scripts to the objects, clips and tweens they use.
 */
using UnityEngine;

/// <summary>The splash, title, select, loading and credits scenes.</summary>
public static partial class Scenes
{
	static void SplashScene()
	{
		MainCamera();
		GameObject root = Root();
		Texture(root, "Splash", 0, 0).mainTexture = Tex("Splash");
		Add<SplashScreen>(new GameObject("SplashScreen"));
	}

	static void StartScene()
	{
		MainCamera();
		GameObject root = Root();
		GameObject save = new GameObject("GlobalSave");
		Add<AudioSource>(save);
		GlobalSave global = Add<GlobalSave>(save);
		global.StartScene = Clip("StartScene");
		global.PlayScene = Clip("PlayScene");
		global.ClickFX = Clip("ClickFX");
		Buttons();
		Sprite(root, "Title", 0, 200, "Title");
		Button(root, "Btn_Star", 0, -50);
		Button(root, "Btn_Credits", 0, -150);
		Button(root, "Btn_Exit", 0, -250);

		// Made without a parent so that Prefab can turn it into BG_EffectManager's squareEffect
		// template; its atlas lists six shape sprites.
		UISprite effect = Sprite(null, "BG_Effect", 0, 0, "Square");
		effect.atlas = Atlas(effect.gameObject, "Circle", "Circle2", "Square", "Square2", "Triangle", "Triangle2");
		effect.width = 16;
		effect.height = 16;
		Add<BG_Effect>(effect.gameObject).uiSprite = effect;
		BG_EffectManager effects = Add<BG_EffectManager>(new GameObject("BG_EffectManager"));
		effects.UI_root = root;
		effects.squareEffect = Prefab(effect.gameObject);

		GameObject back = Sprite(root, "BackGround", 0, 0, "BackGround").gameObject;
		Box(back, 1280, 1600);
		Add<BackMove>(back);
		// The trigger strip spans y -840 to -820, just under the 1600-high background's bottom
		// edge at -800 while the background sits at y 0.
		GameObject check = Child(root, "BackCheck", 0, -830);
		check.tag = "BackCheck";
		Box(check, 1280, 20).isTrigger = true;
	}

	static void SelectScene()
	{
		Camera cam = MainCamera();
		GameObject root = Root();
		Buttons();
		Button(root, "Btn_Start", 0, 150);
		Button(root, "Btn_Upgrade", 0, 50);
		Button(root, "Btn_Tutorial", 0, -50);
		Button(root, "Btn_Achievement", 0, -150);
		Button(root, "Btn_Credits", -400, -300);
		Button(root, "Btn_Shop", 400, -300);
		// Top-left corner: local (-560, 340) is screen pixel (80, 740).
		Button(root, "Btn_Back", -560, 340, 120, 80);

		// Pages the camera one screen width (3.2 world units) right at a time.
		TweenPosition page1 = Add<TweenPosition>(cam.gameObject);
		page1.from = new Vector3(0, 0, -10);
		page1.to = new Vector3(3.2f, 0, -10);
		page1.enabled = false;
		TweenPosition page2 = Add<TweenPosition>(cam.gameObject);
		page2.from = new Vector3(3.2f, 0, -10);
		page2.to = new Vector3(6.4f, 0, -10);
		page2.enabled = false;
		// SelectCamera gets both tweens; they start disabled, and page2 starts where page1 ends,
		// at x 3.2.
		SelectCamera pager = Add<SelectCamera>(new GameObject("SelectCamera"));
		pager.tPos = page1;
		pager.tPos2 = page2;
		// The arrows ride on the camera, so they stay on the screen on every page.
		GameObject arrows = Child(cam.gameObject, "Arrows", 0, 0);
		// Copying the root's 2/800 scale makes the arrow offsets NGUI pixels too, so x -600 and
		// 600 land at screen x 40 and 1240.
		arrows.transform.localScale = root.transform.localScale;
		Box(Sprite(arrows, "Arrow_Left", -600, 0, "Arrow_Left").gameObject, 60, 120).tag = "CameraLeft";
		Box(Sprite(arrows, "Arrow_Right", 600, 0, "Arrow_Right").gameObject, 60, 120).tag = "CameraRight";

		Add<SelectInterfaceStart>(Texture(root, "SelectInterfaceStart", 0, 0).gameObject);
		Add<ChangeSceneSelectToFirst>(Texture(root, "ChangeSceneSelectToFirst", 0, 0).gameObject);
	}

	static void LoadingScene()
	{
		MainCamera();
		GameObject root = Root();
		Add<Loading>(new GameObject("Loading"));
		UITexture tex = Texture(root, "LoadingTexture", 0, 0);
		Loading2 anim = Add<Loading2>(tex.gameObject);
		anim.uiTexture = tex;
		// Ten frames, as many as the Loading_000 textures that Register adds to Resources.
		anim.spriteNum = 10;
		anim.timeScale = 0.1f;
	}

	static void CreditsScene()
	{
		MainCamera();
		GameObject root = Root();
		Buttons();
		Sprite(root, "Credits", 0, 0, "Credits");
		Button(root, "Btn_Back", -560, 340, 120, 80);
	}
}
