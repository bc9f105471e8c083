// Replacement for the NGUI UI kit: a frame animation over atlas sprites, written from the game's calls.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cycles the spriteName of the UISprite on the same object through the atlas sprites whose names
/// start with namePrefix (empty = all), sorted by name, at framesPerSecond. Enabling it restarts
/// from the first frame; a non-looping animation stops on its last frame.
/// </summary>
public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] protected int mFPS = 30;
	[SerializeField] protected string mPrefix = "";
	[SerializeField] protected bool mLoop = true;

	UISprite mSprite;
	List<string> mSpriteNames = new List<string>();
	int mIndex = 0;
	float mDelta = 0f;
	bool mActive = true;

	/// <summary>
	/// Frames shown per second.
	/// </summary>
	public int framesPerSecond
	{
		get { return mFPS; }
		set { mFPS = value; }
	}

	/// <summary>
	/// Only atlas sprites whose names start with this are frames; empty means all sprites.
	/// </summary>
	public string namePrefix
	{
		get { return mPrefix; }
		set
		{
			if (mPrefix != value)
			{
				mPrefix = value;
				RebuildSpriteList();
			}
		}
	}

	/// <summary>
	/// Whether the animation starts over after the last frame.
	/// </summary>
	public bool loop
	{
		get { return mLoop; }
		set { mLoop = value; }
	}

	/// <summary>
	/// True while the animation is enabled and still cycling.
	/// </summary>
	public bool isPlaying
	{
		get { return enabled && mActive; }
	}

	void OnEnable()
	{
		mIndex = 0;
		mDelta = 0f;
		mActive = true;
		RebuildSpriteList();
		ShowFrame();
	}

	void Update()
	{
		if (!mActive) return;
		if (mSpriteNames.Count == 0) RebuildSpriteList();
		if (mSpriteNames.Count == 0)
		{
			mActive = false;
			return;
		}
		if (mFPS <= 0) return;

		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;

		// The small margin absorbs float drift from summing deltaTime.
		while (mDelta + 0.00001f >= rate)
		{
			mDelta -= rate;
			++mIndex;
			if (mIndex >= mSpriteNames.Count)
			{
				if (mLoop)
				{
					mIndex = 0;
				}
				else
				{
					mIndex = mSpriteNames.Count - 1;
					mActive = false;
					break;
				}
			}
		}
		ShowFrame();
	}

	void ShowFrame()
	{
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		if (mSprite == null || mIndex < 0 || mIndex >= mSpriteNames.Count) return;
		mSprite.spriteName = mSpriteNames[mIndex];
	}

	void RebuildSpriteList()
	{
		mSpriteNames.Clear();
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		if (mSprite == null || mSprite.atlas == null || mSprite.atlas.spriteList == null) return;

		List<UISpriteData> list = mSprite.atlas.spriteList;
		for (int i = 0; i < list.Count; ++i)
		{
			UISpriteData data = list[i];
			if (data == null || data.name == null) continue;
			if (string.IsNullOrEmpty(mPrefix) || data.name.StartsWith(mPrefix, System.StringComparison.Ordinal))
				mSpriteNames.Add(data.name);
		}
		mSpriteNames.Sort(string.CompareOrdinal);
	}
}
