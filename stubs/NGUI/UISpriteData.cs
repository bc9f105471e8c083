// Replacement for the NGUI UI kit: one sprite entry of an atlas, written from the game's calls.

/// <summary>
/// Sprite entry of a UIAtlas; only the name is kept.
/// </summary>
[System.Serializable]
public class UISpriteData
{
	public string name;

	public UISpriteData() { }

	public UISpriteData(string name)
	{
		this.name = name;
	}
}
