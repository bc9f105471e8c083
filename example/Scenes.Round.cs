using UnityEngine;

/// <summary>The round: GamePlayTest and its Resources prefabs.</summary>
public static partial class Scenes
{
	static void RoundResources()
	{
	}

	static void GamePlayTest()
	{
		MainCamera();
		Root();
	}
}
