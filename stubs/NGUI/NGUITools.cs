// Replacement for the NGUI UI kit: static hierarchy helpers, written from the game's calls.
using UnityEngine;

/// <summary>
/// Helpers for building and searching UI hierarchies.
/// </summary>
public static class NGUITools
{
	/// <summary>
	/// Instantiates prefab as a child of parent, keeping the prefab's local position, rotation and
	/// scale, and puts it on the parent's layer. Returns the new object.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		if (prefab == null) return null;
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			Transform pt = prefab.transform;
			t.parent = parent.transform;
			t.localPosition = pt.localPosition;
			t.localRotation = pt.localRotation;
			t.localScale = pt.localScale;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// Returns the topmost ancestor of go (go itself when it has no parent).
	/// </summary>
	public static GameObject GetRoot(GameObject go)
	{
		if (go == null) return null;
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	/// <summary>
	/// Returns the first T found on go or one of its ancestors, or null.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		Transform t = go.transform;
		while (t != null)
		{
			T comp = t.gameObject.GetComponent<T>();
			if (comp != null) return comp;
			t = t.parent;
		}
		return null;
	}
}
