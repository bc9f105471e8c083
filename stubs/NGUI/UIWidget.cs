// Replacement for the NGUI UI kit: the base widget (color, alpha, size), written from the game's calls.
using UnityEngine;

/// <summary>
/// Base of every drawn NGUI element. Holds a tint color and a size in NGUI pixels.
/// </summary>
public class UIWidget : MonoBehaviour
{
	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;

	/// <summary>
	/// Tint color of the widget; its a component is the widget's alpha.
	/// </summary>
	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	/// <summary>
	/// Widget alpha (color.a), clamped to 0..1 on set.
	/// </summary>
	public float alpha
	{
		get { return mColor.a; }
		set
		{
			float a = value;
			if (a < 0f) a = 0f;
			if (a > 1f) a = 1f;
			mColor.a = a;
		}
	}

	/// <summary>
	/// Width in NGUI pixels.
	/// </summary>
	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	/// <summary>
	/// Height in NGUI pixels.
	/// </summary>
	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}
}
