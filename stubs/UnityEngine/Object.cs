// Stand-in for the Unity 4 engine: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		// A component made with new (no game object) reads as null, as in Unity.
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed || (o is Component && ((Component)o).owner == null); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		internal void Check()
		{
			if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			Engine.destroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, t => { t.position = position; t.rotation = rotation; });
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, asset, keep;
		public string tag = "Untagged";
		public int layer;
		Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			tr = new Transform();
			tr.owner = this;
			components.Add(tr);
			Engine.objects.Add(this);
		}

		public Transform transform { get { Check(); return tr; } }
		public GameObject gameObject { get { Check(); return this; } }
		public bool activeSelf { get { Check(); return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
		internal bool live { get { return activeInHierarchy && !asset; } }

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			Check();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy) return null;
			T c = GetComponent<T>();
			if (c != null) return c;
			foreach (Transform child in tr.children)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return null;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Check();
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public void SetActive(bool value)
		{
			Check();
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.live) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.live) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { Check(); return owner; } }
		public Transform transform { get { Check(); return owner.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		/// <summary>Copies the engine state that is not in public fields, for Instantiate.</summary>
		internal virtual void CopyFrom(Component original) { }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal override void CopyFrom(Component original)
		{
			Transform t = (Transform)original;
			localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale;
		}

		public Transform parent
		{
			get { Check(); return parentT; }
			set
			{
				Check();
				bool was = owner.activeInHierarchy;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				if (was != owner.activeInHierarchy) Engine.ActiveChanged(owner, !was);
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
		public Transform Find(string n)
		{
			foreach (Transform c in children) if (c.owner.name == n) return c;
			return null;
		}

		public Vector3 TransformPoint(Vector3 v)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, v);
			return parentT == null ? p : parentT.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			Vector3 v = localRotation.inverse * (p - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
		public Vector3 position
		{
			get { Check(); return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { Check(); localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { Check(); return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { Check(); localRotation = parentT == null ? value : parentT.rotation.inverse * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 lossyScale
		{
			get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
		}
		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self) Rotate(axis, angle);
			else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && owner.live) mb.Send(value ? "OnEnable" : "OnDisable");
			}
		}
		internal override void CopyFrom(Component original) { isEnabled = ((Behaviour)original).isEnabled; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waitFor;
		internal int resumeFrame;
		internal float resumeTime;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal object Send(string message, params object[] args)
		{
			MethodInfo m = Engine.Message(GetType(), message);
			if (m == null) return null;
			try
			{
				return m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Send(methodName));
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Engine.coroutines) if (c.owner == this) c.done = true;
		}

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time, rate = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, time = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.owner == this && i.method == methodName); }

		public static void print(object message) { Debug.Log(message); }
	}
}
