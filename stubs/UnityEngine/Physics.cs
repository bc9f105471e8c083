// Stand-in for the Unity 4 engine: 2D and 3D colliders, point tests, trigger messages and 2D bodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 center;

		internal Vector2 Centre { get { return transform.TransformPoint(center); } }
		internal Vector2 Scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
		/// <summary>Half extents of the axis-aligned box around the shape, in world units.</summary>
		internal virtual Vector2 Extents { get { return Vector2.zero; } }

		public virtual bool OverlapPoint(Vector2 point) { return false; }
		internal bool Live { get { return !destroyed && isEnabled && owner.live; } }

		internal static bool Overlap(Collider2D a, Collider2D b)
		{
			CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
			if (ca != null && cb != null) return Vector2.Distance(ca.Centre, cb.Centre) <= ca.WorldRadius + cb.WorldRadius;
			if (ca != null || cb != null)
			{
				CircleCollider2D c = ca ?? cb;
				Collider2D box = ca != null ? b : a;
				Vector2 p = c.Centre, bc = box.Centre, e = box.Extents;
				Vector2 q = new Vector2(Mathf.Clamp(p.x, bc.x - e.x, bc.x + e.x), Mathf.Clamp(p.y, bc.y - e.y, bc.y + e.y));
				return Vector2.Distance(p, q) <= c.WorldRadius;
			}
			Vector2 d = a.Centre - b.Centre, s = a.Extents + b.Extents;
			return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal float WorldRadius { get { Vector2 s = Scale; return radius * Math.Max(s.x, s.y); } }
		internal override Vector2 Extents { get { return new Vector2(WorldRadius, WorldRadius); } }
		public override bool OverlapPoint(Vector2 point) { return Vector2.Distance(point, Centre) <= WorldRadius; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		/// <summary>
		/// Boxes here stay axis-aligned and ignore the transform's rotation, while Unity's box
		/// colliders turn with it.
		/// </summary>
		internal override Vector2 Extents { get { Vector2 s = Scale; return new Vector2(size.x * s.x / 2, size.y * s.y / 2); } }
		public override bool OverlapPoint(Vector2 point)
		{
			Vector2 c = Centre, e = Extents;
			return Math.Abs(point.x - c.x) <= e.x && Math.Abs(point.y - c.y) <= e.y;
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal Vector3 Extents { get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(size.x * s.x / 2), Math.Abs(size.y * s.y / 2), Math.Abs(size.z * s.z / 2)); } }
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float drag;
		public float mass = 1;
		/// <summary>
		/// Step never reads this, so no gravity acts here and the default is 0; Unity's Rigidbody2D
		/// applies gravity times gravityScale, which defaults to 1.
		/// </summary>
		public float gravityScale;
		public bool isKinematic;

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity = velocity + force * ((mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1) / mass);
		}
	}

	public static class Physics2D
	{
		internal static HashSet<Tuple<Component, Component>> touching = new HashSet<Tuple<Component, Component>>();

		/// <summary>The collider under the point nearest the camera (lowest z), on a layer of the mask.</summary>
		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, -1); }
		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			Collider2D best = null;
			float bestZ = 0;
			foreach (Collider2D c in All<Collider2D>())
			{
				if ((layerMask & (1 << c.owner.layer)) == 0 || !c.OverlapPoint(point)) continue;
				float z = c.transform.position.z;
				if (best == null || z < bestZ) { best = c; bestZ = z; }
			}
			return best;
		}

		static List<T> All<T>() where T : Behaviour
		{
			List<T> list = new List<T>();
			foreach (GameObject go in Engine.objects)
			{
				if (!go.live) continue;
				foreach (Component c in go.components)
					if (c is T && ((T)c).isEnabled && !c.destroyed) list.Add((T)c);
			}
			return list;
		}

		/// <summary>One physics step: moves the 2D bodies, then sends trigger messages for new overlaps.</summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.live) continue;
				Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
				if (rb == null || rb.isKinematic) continue;
				go.transform.position = go.transform.position + (Vector3)(rb.velocity * dt);
				rb.velocity = rb.velocity * (1 / (1 + rb.drag * dt));
			}
			HashSet<Tuple<Component, Component>> now = new HashSet<Tuple<Component, Component>>();
			List<KeyValuePair<Component, Component>> enter = new List<KeyValuePair<Component, Component>>();
			List<Collider2D> c2 = All<Collider2D>();
			// A pair needs only a trigger and different owners, with no Rigidbody on either side,
			// whereas Unity raises trigger events only when at least one of the pair has a body.
			for (int i = 0; i < c2.Count; i++)
				for (int j = i + 1; j < c2.Count; j++)
					if ((c2[i].isTrigger || c2[j].isTrigger) && c2[i].owner != c2[j].owner && Collider2D.Overlap(c2[i], c2[j]))
						Touch(c2[i], c2[j], now, enter);
			List<BoxCollider> c3 = All<BoxCollider>();
			for (int i = 0; i < c3.Count; i++)
				for (int j = i + 1; j < c3.Count; j++)
				{
					Vector3 d = c3[i].transform.TransformPoint(c3[i].center) - c3[j].transform.TransformPoint(c3[j].center);
					Vector3 s = c3[i].Extents + c3[j].Extents;
					if ((c3[i].isTrigger || c3[j].isTrigger) && c3[i].owner != c3[j].owner
						&& Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y && Math.Abs(d.z) <= s.z)
						Touch(c3[i], c3[j], now, enter);
				}
			touching = now;
			// Only enter messages are sent; Unity also sends OnTriggerStay and OnTriggerExit and
			// their 2D forms.
			foreach (KeyValuePair<Component, Component> p in enter)
			{
				string message = p.Key is Collider2D ? "OnTriggerEnter2D" : "OnTriggerEnter";
				Send(p.Key, p.Value, message);
				Send(p.Value, p.Key, message);
			}
		}

		static void Touch(Component a, Component b, HashSet<Tuple<Component, Component>> now, List<KeyValuePair<Component, Component>> enter)
		{
			Tuple<Component, Component> pair = Tuple.Create(a, b);
			now.Add(pair);
			if (!touching.Contains(pair)) enter.Add(new KeyValuePair<Component, Component>(a, b));
		}

		static void Send(Component to, Component other, string message)
		{
			if (to.destroyed || other.destroyed || !to.owner.live) return;
			foreach (Component c in to.owner.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Run((MonoBehaviour)c, message, other);
		}
	}
}
