// Replacement for the NGUI UI kit: a widget showing a whole texture, written from the game's calls.
using UnityEngine;

/// <summary>
/// Widget that shows one texture.
/// </summary>
public class UITexture : UIWidget
{
	[SerializeField] protected Texture mTexture;

	/// <summary>
	/// Shown texture.
	/// </summary>
	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}
