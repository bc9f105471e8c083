using UnityEngine;

/// <summary>The upgrade, achievement and tutorial screens.</summary>
public static partial class Scenes
{
	static readonly string[] planets = { "b1", "r1", "y1", "b2", "r2", "y2", "orange", "green", "purple",
		"b3", "r3", "y3", "pb", "pr", "or", "oy", "gb", "gy" };

	static void UpgradeScene()
	{
		MainCamera();
		GameObject root = Root();
		Buttons();
		Button(root, "Btn_Back", -560, 340, 120, 80);
		// Three columns of six planet buttons on the left, the chosen planet's panel on the right.
		for (int i = 0; i < planets.Length; i++)
			Button(root, "Select_" + planets[i], -460 + i % 3 * 130, 250 - i / 3 * 100, 120, 80);
		Button(root, "Btn_UpgradePlanet", 250, -300);
		Upgrade upgrade = Add<Upgrade>(new GameObject("Upgrade"));
		upgrade.skillPoint = Label(root, "SkillPoint", 250, 320);
		upgrade.mainTexture = Sprite(root, "PlanetSprite", 150, 120, "");
		upgrade.planetlevel = Label(root, "PlanetLevel", 150, -20);
		upgrade.ability = Label(root, "Ability", 450, 60);
	}

	static void AchievementScene()
	{
		MainCamera();
		GameObject root = Root();
		Buttons();
		Button(root, "Btn_Back", -560, 340, 120, 80);
		AchievementManager manager = Add<AchievementManager>(new GameObject("AchievementManager"));
		manager.achievementClearNum = Label(root, "AchievementClearNum", 0, 340);
		// Two columns of five entries; each entry's AchievementData child holds its image, title and count.
		GameObject[] entries = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			string n = "Achive_" + (i + 1).ToString("00");
			entries[i] = Sprite(root, n, i < 5 ? -300 : 300, 240 - i % 5 * 120, "Achievement_bg").gameObject;
			AchievementData data = Add<AchievementData>(Child(entries[i], "AchievementData", 0, 0));
			data.achievImg = Sprite(data.gameObject, n + "_Img", -200, 0, "Achievement_item_0");
			data.achievText = Label(data.gameObject, n + "_Text", 0, 0);
			data.achievNum = Label(data.gameObject, n + "_Num", 200, 0);
		}
		manager.achive_01 = entries[0]; manager.achive_02 = entries[1]; manager.achive_03 = entries[2];
		manager.achive_04 = entries[3]; manager.achive_05 = entries[4]; manager.achive_06 = entries[5];
		manager.achive_07 = entries[6]; manager.achive_08 = entries[7]; manager.achive_09 = entries[8];
		manager.achive_10 = entries[9];
		manager.clearObj = Sprite(root, "AchievementClear", 0, 0, "AchievementClear").gameObject;
		manager.clearObj.SetActive(false);
	}

	static void TurorialScene()
	{
		MainCamera();
		GameObject root = Root();
		Tutorial tutorial = Add<Tutorial>(new GameObject("Tutorial"));
		tutorial.tutorialTexture = Texture(root, "TutorialPage", 0, 0);
		tutorial.tutorialTexture.mainTexture = Tex("tutorial_01");
		// Named for the chain in Tutorial.ChangeMainTexture: t_Img[i] is page i + 2 (page 7 is skipped there).
		tutorial.t_Img = new Texture2D[12];
		for (int i = 0; i < 12; i++) tutorial.t_Img[i] = Tex("tutorial_" + (i + 2).ToString("00"));
		// The page-wide tap area over the page, and the hint shown while a tap is taken.
		Button(root, "Turorial_img", 0, 0, 1280, 800);
		tutorial.clickImg = Sprite(root, "ClickHint", 500, -330, "ClickHint").gameObject;
	}
}
