// Replacement for the NGUI UI kit: a tween of a widget's color, written from the game's calls.
using UnityEngine;

/// <summary>
/// Tweens the color of the UIWidget on the same object from from to to.
/// </summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget mWidget;

	protected override void OnUpdate(float factor)
	{
		if (mWidget == null) mWidget = GetComponent<UIWidget>();
		if (mWidget == null) return;
		mWidget.color = new Color(Lerp(from.r, to.r, factor), Lerp(from.g, to.g, factor), Lerp(from.b, to.b, factor), Lerp(from.a, to.a, factor));
	}
}
