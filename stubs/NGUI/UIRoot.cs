// Replacement for the NGUI UI kit: the UI root scaling its children, written from the game's calls.
using UnityEngine;

/// <summary>
/// Root of a UI hierarchy. Keeps its transform's localScale at 2 / manualHeight, so the UI is
/// manualHeight NGUI pixels high under a camera of orthographicSize 1.
/// </summary>
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	void Awake() { UpdateScale(); }

	void Start() { UpdateScale(); }

	void Update() { UpdateScale(); }

	void UpdateScale()
	{
		if (manualHeight <= 0) return;
		float s = 2f / manualHeight;
		transform.localScale = new Vector3(s, s, s);
	}
}
