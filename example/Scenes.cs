using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes, built in code as Unity would load them from scene files, and the Resources assets.
/// Missing art and sound are blank placeholders with the right names.
/// </summary>
public static partial class Scenes
{
	public const int NGUI = 8;

	/// <summary>Registers the scenes in build order and the Resources assets.</summary>
	public static void Register()
	{
		Screen.width = 1280;
		Screen.height = 800;
		Engine.NameLayer(NGUI, "NGUI");
		Engine.RegisterScene("SplashScene", SplashScene);
		Engine.RegisterScene("StartScene", StartScene);
		Engine.RegisterScene("SelectScene", SelectScene);
		Engine.RegisterScene("LoadingScene", LoadingScene);
		Engine.RegisterScene("GamePlayTest", GamePlayTest);
		Engine.RegisterScene("UpgradeScene", UpgradeScene);
		Engine.RegisterScene("AchievementScene", AchievementScene);
		Engine.RegisterScene("CreditsScene", CreditsScene);
		Engine.RegisterScene("TurorialScene", TurorialScene);
		Engine.RegisterScene("StartTest", StartTest);
		Engine.RegisterScene("FirstScene", FirstScene);
		Engine.RegisterScene("Stage", Stage);
		Engine.RegisterScene("Upgrade", UpgradeTest);
		Engine.RegisterScene("Tutorial_6", Tutorial_6);
		Engine.RegisterScene("TestScene_3", TestScene_3);
		Engine.RegisterScene("TestScene_4", TestScene_4);
		Engine.Build(() => {
			for (int i = 0; i < 30; i++) Engine.AddResource("Transitions/Transitions_" + i, Tex("Transitions_" + i));
			for (int i = 0; i < 10; i++) Engine.AddResource("Loading1280X800/Loading_000" + i, Tex("Loading_000" + i));
		for (int i = 0; i < 30; i++) Engine.AddResource("Background/Background_000" + i, Tex("Background_000" + i));
			RoundResources();
		});
	}

	// ---- common parts ----

	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	public static Texture2D Tex(string name) { return new Texture2D { name = name }; }

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>An atlas holding the named sprites.</summary>
	public static UIAtlas Atlas(GameObject on, params string[] names)
	{
		UIAtlas atlas = Add<UIAtlas>(on);
		foreach (string n in names) atlas.spriteList.Add(new UISpriteData { name = n });
		return atlas;
	}

	/// <summary>The orthographic camera: size 1 at z -10, so the UI root's pixels are screen pixels.</summary>
	public static Camera MainCamera()
	{
		GameObject go = new GameObject("MainCamera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		Camera cam = Add<Camera>(go);
		cam.orthographicSize = 1;
		return cam;
	}

	/// <summary>The UI Root: NGUI local (x, y) under it is screen pixel (640+x, 400+y).</summary>
	public static GameObject Root()
	{
		GameObject go = new GameObject("UI Root");
		go.layer = NGUI;
		Add<UIRoot>(go).manualHeight = 800;
		SZUIRootScale fit = Add<SZUIRootScale>(go);
		fit.aspectRatioWidth = 1280;
		fit.aspectRatioHeight = 800;
		go.transform.localScale = new Vector3(2f / 800, 2f / 800, 2f / 800);
		return go;
	}

	/// <summary>A child object on the NGUI layer at local (x, y).</summary>
	public static GameObject Child(GameObject parent, string name, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.layer = NGUI;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static UISprite Sprite(GameObject parent, string name, float x, float y, string sprite)
	{
		UISprite s = Add<UISprite>(Child(parent, name, x, y));
		s.spriteName = sprite;
		return s;
	}

	public static UILabel Label(GameObject parent, string name, float x, float y)
	{
		UILabel l = Add<UILabel>(Child(parent, name, x, y));
		l.text = "";
		return l;
	}

	public static UITexture Texture(GameObject parent, string name, float x, float y)
	{
		return Add<UITexture>(Child(parent, name, x, y));
	}

	public static BoxCollider2D Box(GameObject go, float w, float h)
	{
		BoxCollider2D box = Add<BoxCollider2D>(go);
		box.size = new Vector2(w, h);
		return box;
	}

	/// <summary>A button: sprite, box collider, and press tweens (scale and colour) that start off.</summary>
	public static GameObject Button(GameObject root, string name, float x, float y, float w = 200, float h = 80)
	{
		GameObject go = Sprite(root, name, x, y, name).gameObject;
		Box(go, w, h);
		TweenScale scale = Add<TweenScale>(go);
		scale.to = new Vector3(1.1f, 1.1f, 1);
		scale.duration = 0.1f;
		scale.enabled = false;
		TweenColor color = Add<TweenColor>(go);
		color.to = new Color(0.7f, 0.7f, 0.7f, 1);
		color.duration = 0.1f;
		color.enabled = false;
		return go;
	}

	/// <summary>The ButtonManager object, with the AudioSource its clicks play on.</summary>
	public static ButtonManager Buttons()
	{
		GameObject go = new GameObject("ButtonManager");
		Add<AudioSource>(go);
		return Add<ButtonManager>(go);
	}

	public static GameObject Prefab(GameObject go) { return Engine.MakePrefab(go); }
}
