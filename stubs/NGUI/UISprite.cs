// Replacement for the NGUI UI kit: a widget showing one named sprite of an atlas, written from the game's calls.
using UnityEngine;

/// <summary>
/// Widget that shows the sprite called spriteName from its atlas.
/// </summary>
public class UISprite : UIWidget
{
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName;

	/// <summary>
	/// Atlas the sprite is taken from.
	/// </summary>
	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	/// <summary>
	/// Name of the shown sprite in the atlas.
	/// </summary>
	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}
