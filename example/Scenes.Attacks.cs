using UnityEngine;

/// <summary>DrawLine's 18 attack prefabs.</summary>
public static partial class Scenes
{
	static void Attacks(DrawLine draw)
	{
	}
}
