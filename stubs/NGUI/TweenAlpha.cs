// Replacement for the NGUI UI kit: a tween of a widget's alpha, written from the game's calls.
using UnityEngine;

/// <summary>
/// Tweens the alpha of the UIWidget on the same object from from to to.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIWidget mWidget;

	protected override void OnUpdate(float factor)
	{
		if (mWidget == null) mWidget = GetComponent<UIWidget>();
		if (mWidget == null) return;
		mWidget.alpha = Lerp(from, to, factor);
	}
}
