using UnityEngine;

/// <summary>The upgrade, achievement and tutorial screens.</summary>
public static partial class Scenes
{
	static void UpgradeScene()
	{
		MainCamera();
		Root();
	}

	static void AchievementScene()
	{
		MainCamera();
		Root();
	}

	static void TurorialScene()
	{
		MainCamera();
		Root();
	}
}
