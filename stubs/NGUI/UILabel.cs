// Replacement for the NGUI UI kit: a text widget, written from the game's calls.
using UnityEngine;

/// <summary>
/// Widget that shows a line of text.
/// </summary>
public class UILabel : UIWidget
{
	[SerializeField] protected string mText = "";

	/// <summary>
	/// Shown text; null is stored as an empty string.
	/// </summary>
	public string text
	{
		get { return mText; }
		set { mText = (value != null) ? value : ""; }
	}
}
