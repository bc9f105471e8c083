// Replacement for the NGUI UI kit: a tween of transform.localScale, written from the game's calls.
using UnityEngine;

/// <summary>
/// Tweens the transform's localScale from from to to.
/// </summary>
public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate(float factor)
	{
		transform.localScale = new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor), Lerp(from.z, to.z, factor));
	}
}
