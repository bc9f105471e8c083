// Replacement for the NGUI UI kit: the base of all tweens, written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base tween. A factor runs between 0 (from) and 1 (to) at deltaTime / duration per frame; each
/// frame OnUpdate applies the value for the factor. When the factor reaches its end the exact end
/// value is set, the tween disables itself and every onFinished delegate is called.
/// A tween enabled in the scene plays forward from its Start.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Seconds from factor 0 to factor 1.
	/// </summary>
	public float duration = 1f;

	/// <summary>
	/// Called each time the tween reaches its end.
	/// </summary>
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor = 0f;
	float mDirection = 1f;

	/// <summary>
	/// Current factor, 0 at from and 1 at to.
	/// </summary>
	public float tweenFactor
	{
		get { return mFactor; }
	}

	/// <summary>
	/// Enables the tween and runs it from its current factor towards 1.
	/// </summary>
	public void PlayForward()
	{
		mDirection = 1f;
		enabled = true;
	}

	/// <summary>
	/// Enables the tween and runs it from its current factor towards 0.
	/// </summary>
	public void PlayReverse()
	{
		mDirection = -1f;
		enabled = true;
	}

	protected virtual void Start()
	{
		OnUpdate(mFactor);
	}

	protected virtual void Update()
	{
		if (duration > 0f)
			mFactor += mDirection * Time.deltaTime / duration;
		else
			mFactor = (mDirection > 0f) ? 1f : 0f;

		// The small margin absorbs float drift from summing deltaTime.
		bool done = false;
		if (mDirection > 0f && mFactor >= 1f - 0.0001f)
		{
			mFactor = 1f;
			done = true;
		}
		else if (mDirection < 0f && mFactor <= 0.0001f)
		{
			mFactor = 0f;
			done = true;
		}

		OnUpdate(mFactor);

		if (done)
		{
			enabled = false;
			// Copy first: a callback may change the list.
			List<EventDelegate> list = new List<EventDelegate>(onFinished);
			for (int i = 0; i < list.Count; ++i)
			{
				if (list[i] != null) list[i].Execute();
			}
		}
	}

	/// <summary>
	/// Applies the tweened value for factor (0 = from, 1 = to; the ends are exact).
	/// </summary>
	protected abstract void OnUpdate(float factor);

	protected static float Lerp(float from, float to, float factor)
	{
		if (factor <= 0f) return from;
		if (factor >= 1f) return to;
		return from + (to - from) * factor;
	}
}
