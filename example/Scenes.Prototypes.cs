using UnityEngine;

/// <summary>The prototype scenes.</summary>
public static partial class Scenes
{
	static void StartTest() { MainCamera(); Root(); }
	static void FirstScene() { MainCamera(); Root(); }
	static void Stage() { MainCamera(); Root(); }
	static void UpgradeTest() { MainCamera(); Root(); }
	static void Tutorial_6() { MainCamera(); Root(); }
	static void TestScene_3() { MainCamera(); Root(); }
	static void TestScene_4() { MainCamera(); Root(); }
}
