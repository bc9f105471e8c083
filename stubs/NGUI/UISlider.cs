// Replacement for the NGUI UI kit: a slider / progress bar value, written from the game's calls.
using UnityEngine;

/// <summary>
/// Slider holding a value in 0..1 (the game uses it as a health bar).
/// </summary>
public class UISlider : MonoBehaviour
{
	[SerializeField] protected float mValue = 1f;

	/// <summary>
	/// Slider value, clamped to 0..1 on set.
	/// </summary>
	public float value
	{
		get { return mValue; }
		set
		{
			float v = value;
			if (v < 0f) v = 0f;
			if (v > 1f) v = 1f;
			mValue = v;
		}
	}
}
