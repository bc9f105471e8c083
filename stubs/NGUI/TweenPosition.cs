// Replacement for the NGUI UI kit: a tween of transform.localPosition, written from the game's calls.
using UnityEngine;

/// <summary>
/// Tweens the transform's localPosition from from to to.
/// </summary>
public class TweenPosition : UITweener
{
	public Vector3 from = new Vector3(0f, 0f, 0f);
	public Vector3 to = new Vector3(0f, 0f, 0f);

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = new Vector3(Lerp(from.x, to.x, factor), Lerp(from.y, to.y, factor), Lerp(from.z, to.z, factor));
	}
}
