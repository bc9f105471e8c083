// Replacement for the NGUI UI kit: a callback kept in event lists, written from the game's calls.
using System.Collections.Generic;

/// <summary>
/// Wraps one parameterless callback, e.g. an entry of UITweener.onFinished.
/// </summary>
public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	/// <summary>
	/// The wrapped callback (may be null).
	/// </summary>
	public Callback callback
	{
		get { return mCallback; }
		set { mCallback = value; }
	}

	/// <summary>
	/// Calls the callback if there is one. Returns whether it was called.
	/// </summary>
	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>
	/// Adds a delegate for callback to list, unless the list already holds the same callback.
	/// Returns the entry for the callback, or null when list or callback is null.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return null;

		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.mCallback != null && del.mCallback.Equals(callback))
				return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		list.Add(ed);
		return ed;
	}
}
