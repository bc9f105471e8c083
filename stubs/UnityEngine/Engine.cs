// Stand-in for the Unity 4 engine: the world, the frame loop, scenes, cloning, and the few
// host-facing calls (not Unity's) that the example host and the tests use to build and play scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time, rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static string[] layerNames = new string[32];
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static List<MonoBehaviour> pending = new List<MonoBehaviour>();
		static int building;
		internal static int frame;
		internal static int sceneToLoad = -1;
		internal static string loadedLevelName = "";
		internal static int loadedLevel = -1;

		/// <summary>Called with the scene's name each time a scene has loaded.</summary>
		public static Action<string> SceneLoaded;
		/// <summary>Set when the game calls Application.Quit.</summary>
		public static bool QuitRequested;
		/// <summary>Errors thrown by the game's messages, logged as the engine would.</summary>
		public static List<string> Errors = new List<string>();

		static Engine() { NameLayer(0, "Default"); NameLayer(5, "UI"); }

		// ---- host-facing calls ----

		/// <summary>Registers a scene builder; build index = registration order.</summary>
		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		public static void NameLayer(int layer, string name) { layerNames[layer] = name; }
		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		/// <summary>Runs code that creates objects; none of them gets Awake until it has finished.</summary>
		public static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			if (building == 0) Flush();
		}

		/// <summary>Turns an object built in Build into a prefab asset: it never runs and survives loads.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
			return go;
		}

		/// <summary>Loads a scene at once, by build index.</summary>
		public static void LoadScene(int index) { LoadNow(index); DestroyDue(); }

		/// <summary>Mouse in screen pixels and whether button 0 is held, for the next frame.</summary>
		public static void SetMouse(float x, float y, bool held)
		{
			Input.mouse = new Vector3(x, y, 0);
			Input.nextHeld = held;
		}
		public static void PressKey(KeyCode key) { Input.nextKeys.Add(key); }

		/// <summary>The live objects of the world (active or not), for the host's listing.</summary>
		public static List<GameObject> Objects { get { return objects.FindAll(go => !go.destroyed); } }

		/// <summary>Clears the whole world, scenes, assets, prefs and input, for a test.</summary>
		public static void Reset()
		{
			// The old world's objects read as destroyed to whatever still holds them (static fields).
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear();
			resources.Clear(); scenes.Clear(); pending.Clear(); Errors.Clear();
			layerNames = new string[32]; NameLayer(0, "Default"); NameLayer(5, "UI");
			building = 0; frame = 0; sceneToLoad = -1; loadedLevelName = ""; loadedLevel = -1;
			SceneLoaded = null; QuitRequested = false;
			Screen.width = 1280; Screen.height = 800;
			Input.Reset();
			PlayerPrefs.Reset();
			Physics2D.touching.Clear();
		}

		/// <summary>Runs one frame: Start, FixedUpdate, physics, Update, coroutines and invokes, end of frame.</summary>
		public static void Frame()
		{
			frame++;
			Input.NewFrame();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (!mb.destroyed && mb.awoken && !mb.started && mb.isEnabled && mb.owner.live)
				{
					mb.started = true;
					object r = Run(mb, "Start");
					if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
				}
			}
			Each("FixedUpdate");
			Physics2D.Step();
			Each("Update");
			Each("LateUpdate");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || frame < c.resumeFrame) continue;
				WaitForSeconds w = c.waitFor as WaitForSeconds;
				AsyncOperation op = c.waitFor as AsyncOperation;
				Coroutine co = c.waitFor as Coroutine;
				if (w != null && Time.time < c.resumeTime - 0.0001f) continue;
				if (op != null && !op.isDone) continue;
				if (co != null && !co.done) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.time > Time.time + 0.0001f || !invokes.Contains(i)) continue;
				if (i.rate >= 0) i.time += i.rate; else invokes.Remove(i);
				if (!i.owner.destroyed) Run(i.owner, i.method);
			}
			// end of frame
			DestroyDue();
			foreach (AsyncOperation op in loads.ToArray())
			{
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					loads.Remove(op);
					sceneToLoad = op.scene;
					op.isDone = true;
					op.progress = 1;
				}
			}
			if (sceneToLoad >= 0)
			{
				int s = sceneToLoad;
				sceneToLoad = -1;
				LoadNow(s);
				DestroyDue();
			}
			Input.EndFrame();
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<float, Object> d in destroys.ToArray())
			{
				if (d.Key > Time.time + 0.0001f) continue;
				destroys.Remove(d);
				DestroyNow(d.Value);
			}
		}

		// ---- internals ----

		internal static int SceneIndex(string name)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return i;
		}

		static void LoadNow(int index)
		{
			if (index < 0 || index >= scenes.Count) { Debug.LogError("Level " + index + " couldn't be loaded."); return; }
			foreach (GameObject go in objects.ToArray())
				if (!go.keep && !go.destroyed && go.transform.parent == null) DestroyNow(go);
			loads.Clear();
			loadedLevel = index;
			loadedLevelName = scenes[index].Key;
			Build(scenes[index].Value);
			if (SceneLoaded != null) SceneLoaded(loadedLevelName);
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.started && mb.isEnabled && mb.owner.live) Run(mb, message);
		}

		/// <summary>Sends a message, logging what it throws as the engine would, and goes on.</summary>
		internal static object Run(MonoBehaviour mb, string message, params object[] args)
		{
			try { return mb.Send(message, args); }
			catch (Exception e)
			{
				string text = e.GetType().Name + ": " + e.Message + " (" + mb.GetType().Name + "." + message + ")";
				Errors.Add(text + "\n" + e.StackTrace);
				Console.Error.WriteLine(text);
				return null;
			}
		}

		internal static MethodInfo Message(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (messages.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			messages[key] = m;
			return m;
		}

		internal static void Step(Coroutine c)
		{
			if (c.done) return;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
				Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")");
				more = false;
			}
			if (!more) { c.done = true; return; }
			c.waitFor = c.routine.Current;
			c.resumeFrame = frame + 1;
			WaitForSeconds w = c.waitFor as WaitForSeconds;
			if (w != null) c.resumeTime = Time.time + w.seconds;
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			behaviours.Add(mb);
			if (building > 0) pending.Add(mb);
			else if (c.owner.live) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.owner.live) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Run(mb, "Awake");
			}
			if (mb.isEnabled && !mb.destroyed && mb.owner.live) Run(mb, "OnEnable");
		}

		static void Flush()
		{
			List<MonoBehaviour> list = pending;
			pending = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in list)
				if (!mb.awoken) Wake(mb);
		}

		/// <summary>go's active state in the hierarchy changed: Awake/OnEnable or OnDisable down the tree.</summary>
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (go.asset || building > 0) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (nowActive) Wake(mb);
				else
				{
					if (mb.awoken && mb.isEnabled) Run(mb, "OnDisable");
					foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
				}
			}
			foreach (Transform child in go.transform)
				if (child.owner.active) ActiveChanged(child.owner, nowActive);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform) DestroyNow(child.owner);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				objects.Remove(go);
				go.components[0].destroyed = true;
				go.destroyed = true;
				return;
			}
			Component comp = (Component)o;
			if (comp is Transform) return;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null)
			{
				if (mb.awoken && mb.isEnabled && mb.owner.live) Run(mb, "OnDisable");
				if (mb.awoken) Run(mb, "OnDestroy");
				behaviours.Remove(mb);
				invokes.RemoveAll(i => i.owner == mb);
				foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
			}
			comp.owner.components.Remove(comp);
			comp.destroyed = true;
		}

		/// <summary>Instantiate: clones the hierarchy, copies public and [SerializeField] fields, re-points inner references.</summary>
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Build(() => {
				copy = CloneTree(src, null, map);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					Component from = pair.Key as Component;
					if (from == null) continue;
					Component to = (Component)pair.Value;
					to.CopyFrom(from);
					for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly)
								f.SetValue(to, Remap(f.GetValue(from), map));
				}
				if (place != null) place(copy.transform);
			});
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.active = src.active;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) { go.transform.parentT = parent; parent.children.Add(go.transform); }
			for (int i = 1; i < src.components.Count; i++)
			{
				Component c = (Component)Activator.CreateInstance(src.components[i].GetType(), true);
				c.owner = go;
				go.components.Add(c);
				map[src.components[i]] = c;
			}
			foreach (Transform child in src.transform) CloneTree(child.owner, go.transform, map);
			for (int i = 1; i < go.components.Count; i++) Added(go.components[i]);
			return go;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null)) { Object to; return map.TryGetValue(o, out to) ? to : o; }
			Array a = value as Array;
			if (a != null)
			{
				Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
				return b;
			}
			IList l = value as IList;
			if (l != null && value.GetType().IsGenericType)
			{
				IList m = (IList)Activator.CreateInstance(value.GetType());
				foreach (object e in l) m.Add(Remap(e, map));
				return m;
			}
			return value;
		}
	}
}
