using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// What to do when an event occurs.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Unity saves enum fields as integers, so add new triggers at the end; reordering shifts
		/// saved selections.
		/// </summary>
		OnClick,		// Mouse or touch event
		OnHover,		// Mouse event
		OnPress,		// Mouse or touch event
		OnHoverTrue,	// Mouse event
		OnHoverFalse,	// Mouse event
		OnPressTrue,	// Mouse or touch event
		OnPressFalse,	// Mouse or touch event
		OnActivate,		// Custom event
		OnActivateTrue,	// Custom event
		OnActivateFalse,// Custom event
		OnDoubleClick,	// Mouse or touch event
		OnSelect,		// Input selection event (Windows, OSX)
		OnSelectTrue,	// Input selection event (Windows, OSX)
		OnSelectFalse,	// Input selection event (Windows, OSX)
	}

	/// <summary>
	/// Whether activation should affect the selected state of the object.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Whether the activation should disable the object or not when playback is complete.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signs match Direction's Reverse and Forward; zero leaves the object active.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
