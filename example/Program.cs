using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does the engine's part of starting the game. Registers the scenes and assets, loads
/// build index 0 and plays frames from commands typed on standard input, one a line.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
		// A scene name after the prefs file opens that scene instead, as the editor plays the open scene.
		if (args.Length > 1) { Application.LoadLevel(args[1]); Frames(1); }
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Execute(line)) return;
		PlayerPrefs.Save();
	}

	/// <summary>Sets the screen, the scenes and the prefs file, and loads the first scene.</summary>
	public static void Start(string prefsFile)
	{
		Engine.Reset();
		PlayerPrefs.UseFile(prefsFile);
		Scenes.Register();
		Engine.SceneLoaded = name => Console.WriteLine("loaded " + name);
		Engine.LoadScene(0);
	}

	/// <summary>Runs one command; false once the game or the user has quit.</summary>
	public static bool Execute(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		switch (w[0])
		{
		case "frames": return Frames(int.Parse(w[1]));
		case "wait": return Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Time.deltaTime));
		case "click": return Click(Num(w[1]), Num(w[2]));
		case "tap":
			GameObject go = Active(w[1]);
			if (go == null) { Console.WriteLine("no active object " + w[1]); return true; }
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			return Click(p.x, p.y);
		case "down": Engine.SetMouse(Num(w[1]), Num(w[2]), true); return Frames(1);
		case "move": Engine.SetMouse(Num(w[1]), Num(w[2]), true); return Frames(1);
		case "up": Engine.SetMouse(Input.mousePosition.x, Input.mousePosition.y, false); return Frames(1);
		case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); return Frames(1);
		case "show": foreach (string s in Show(w.Length > 1 ? w[1] : "")) Console.WriteLine(s); return true;
		case "prefs": foreach (string s in PlayerPrefs.Lines()) Console.WriteLine(s); return true;
		case "quit": PlayerPrefs.Save(); return false;
		}
		Console.WriteLine("unknown command " + w[0]);
		return true;
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static bool Click(float x, float y)
	{
		Engine.SetMouse(x, y, true);
		if (!Frames(1)) return false;
		Engine.SetMouse(x, y, false);
		return Frames(1);
	}

	static bool Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Frame();
			if (Engine.QuitRequested)
			{
				Console.WriteLine("quit");
				PlayerPrefs.Save();
				return false;
			}
		}
		return true;
	}

	/// <summary>The active object with that name, the last made first.</summary>
	public static GameObject Active(string name)
	{
		List<GameObject> all = Engine.Objects;
		for (int i = all.Count - 1; i >= 0; i--)
			if (all[i].name == name && all[i].activeInHierarchy) return all[i];
		return null;
	}

	/// <summary>A line per active object with a widget or slider whose name starts with prefix.</summary>
	public static List<string> Show(string prefix)
	{
		List<string> lines = new List<string>();
		foreach (GameObject go in Engine.Objects)
		{
			UIWidget w = go.activeInHierarchy ? go.GetComponent<UIWidget>() : null;
			UISlider slider = go.activeInHierarchy ? go.GetComponent<UISlider>() : null;
			if ((w == null && slider == null) || !go.name.StartsWith(prefix)) continue;
			Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
			string s = go.name + " at " + Math.Round(p.x) + "," + Math.Round(p.y);
			if (w is UISprite) s += " sprite=" + ((UISprite)w).spriteName;
			if (w is UILabel) s += " text=" + (((UILabel)w).text ?? "").Replace("\n", "\\n");
			if (w is UITexture && ((UITexture)w).mainTexture != null) s += " texture=" + ((UITexture)w).mainTexture.name;
			if (slider != null) s += " value=" + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
			if (w != null && w.alpha < 1) s += " alpha=" + w.alpha.ToString("0.00", CultureInfo.InvariantCulture);
			if (w != null && !w.enabled) s += " hidden";
			lines.Add(s);
		}
		return lines;
	}
}
