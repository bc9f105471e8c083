// Stand-in for the Unity 4 engine: application and scene loading, input, camera, saved prefs and
// resources.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		public bool isDone;
		public float progress;
		public bool allowSceneActivation = true;
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel(string name) { int i = Engine.SceneIndex(name); if (i >= 0) Engine.sceneToLoad = i; }
		public static void LoadLevel(int index) { Engine.sceneToLoad = index; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation { scene = Engine.SceneIndex(name) };
			if (op.scene >= 0) Engine.loads.Add(op);
			return op;
		}
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool nextHeld, held, down, up;
		internal static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();

		internal static void Reset() { mouse = Vector3.zero; nextHeld = held = down = up = false; nextKeys.Clear(); keys.Clear(); }
		internal static void NewFrame()
		{
			down = nextHeld && !held;
			up = !nextHeld && held;
			held = nextHeld;
			keys = new HashSet<KeyCode>(nextKeys);
			nextKeys.Clear();
		}
		internal static void EndFrame() { down = up = false; keys.Clear(); }

		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only mouse button 0 is tracked in this stub, so any other button number always reads
		/// false here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public bool orthographic = true;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.live && go.camera != null && go.camera.isEnabled) return go.camera;
				return null;
			}
		}

		float UnitsPerPixel { get { return orthographicSize / (Screen.height * rect.height / 2); } }

		/// <summary>
		/// This stub ignores the camera's rotation and its orthographic flag, and maps pixels with
		/// a flat orthographic scale, so it always reads as an unrotated orthographic camera; Unity
		/// projects through the camera's full view, perspective included.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float cx = Screen.width * (rect.x + rect.width / 2), cy = Screen.height * (rect.y + rect.height / 2);
			return new Vector3(c.x + (p.x - cx) * UnitsPerPixel, c.y + (p.y - cy) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float cx = Screen.width * (rect.x + rect.width / 2), cy = Screen.height * (rect.y + rect.height / 2);
			return new Vector3(cx + (p.x - c.x) / UnitsPerPixel, cy + (p.y - c.y) / UnitsPerPixel, p.z - c.z);
		}
	}

	/// <summary>Saved ints, kept in memory and written to Engine's prefs file when one is set.</summary>
	public static class PlayerPrefs
	{
		static SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		static string file;

		/// <summary>Host-facing: the file to load now and save to (null: memory only).</summary>
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.LastIndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
			}
		}
		/// <summary>Host-facing: every key as key=value, sorted.</summary>
		public static List<string> Lines()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in values) lines.Add(kv.Key + "=" + kv.Value);
			return lines;
		}
		internal static void Reset() { file = null; values.Clear(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { if (file != null) File.WriteAllLines(file, Lines()); }
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Engine.resources.TryGetValue(path, out o) ? o : null; }
		/// <summary>
		/// The body is empty here, so nothing is freed; Unity unloads assets that nothing
		/// references any longer.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
	}

	public class LineRenderer : Renderer
	{
		public List<Vector3> points = new List<Vector3>();
		public float startWidth, endWidth;
		public Color startColor, endColor;

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
		public void SetVertexCount(int count)
		{
			while (points.Count < count) points.Add(Vector3.zero);
			if (points.Count > count) points.RemoveRange(count, points.Count - count);
		}
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}

	/// <summary>Plays nothing; keeps what was asked so the game can read it back.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, playOnAwake;
		public bool isPlaying;
		public AudioClip lastPlayed;

		public void Play() { isPlaying = clip != null; lastPlayed = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { lastPlayed = c; }
		/// <summary>
		/// volumeScale is ignored in this stub, which only records the clip; Unity plays the shot
		/// with its volume scaled by it.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale) { lastPlayed = c; }
	}
}
