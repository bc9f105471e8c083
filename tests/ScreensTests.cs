/*
 * Checks the upgrade, achievement and tutorial screens, reached either through the menus from boot
 * or directly with Open. Open seeds PlayerPrefs from "Key=value" strings before loading a scene,
 * so each screen's start-up sees the values. Tests then tap buttons and compare saved values,
 * label texts, sprite names and texture names. ButtonManager.btnName is static and is cleared
 * before the upgrade tests so that no earlier choice carries over.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Planet upgrade, achievements and tutorial pages, through the host's scenes.</summary>
public class ScreensTests
{
	/// <summary>A fresh world, the saved values given as "Key=value", then the scene loaded.</summary>
	static void Open(string scene, params string[] saved)
	{
		Play.Start();
		// Each string splits at '=' into a key and an integer. A value that is not an integer
		// makes int.Parse throw.
		foreach (string s in saved) PlayerPrefs.SetInt(s.Split('=')[0], int.Parse(s.Split('=')[1]));
		Application.LoadLevel(scene);
		Play.Do("frames 2");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	static string Text(string name) { return Play.Get<UILabel>(name).text; }

	static UITexture Page() { return Play.Get<UITexture>("TutorialPage"); }

	[Fact]
	public void UpgradeShowsChosenPlanetAndSpendsAPoint()
	{
		// btnName is static, so it is cleared to keep a choice from an earlier test out of this
		// one.
		ButtonManager.btnName = null;
		Play.Start();
		Play.Do("wait 6", "tap Btn_Star", "frames 2", "tap Btn_Upgrade", "frames 2", "tap Select_r1");
		Assert.Equal("UpgradeScene", Application.loadedLevelName);
		Assert.Equal("1", Text("SkillPoint"));
		Assert.Equal("力星Lv 1", Text("PlanetLevel"));
		Assert.Equal("PF-1_Complete", Play.Get<UISprite>("PlanetSprite").spriteName);
		Assert.StartsWith("能力:擊退", Text("Ability"));

		Play.Do("tap Btn_UpgradePlanet");
		Assert.Equal(0, PlayerPrefs.GetInt("SkillPoint"));
		// Only the chosen planet's level rises, and the other planet stays at 1.
		Assert.Equal(2, PlayerPrefs.GetInt("Leval_r1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Leval_b1"));
		Assert.Equal("0", Text("SkillPoint"));
		Assert.Equal("力星Lv 2", Text("PlanetLevel"));

		// Escape and Btn_Back both return to SelectScene.
		Play.Do("key Escape", "frames 2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
		Play.Do("tap Btn_Upgrade", "frames 2", "tap Btn_Back", "frames 2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Select_y2", 2, 2, 2, 3, 1)] // the second press finds level 3: capped
	[InlineData("Select_y2", 1, 0, 1, 1, 0)] // no point left
	[InlineData(null, 1, 2, 1, 1, 2)]         // nothing chosen
	public void UpgradeKeepsCapAndNeedsAPointAndAChoice(string select, int level, int points, int presses, int wantLevel, int wantPoints)
	{
		ButtonManager.btnName = null;
		Open("UpgradeScene", "Leval_y2=" + level, "SkillPoint=" + points);
		if (select != null) Play.Do("tap " + select);
		for (int i = 0; i < presses; i++) Play.Do("tap Btn_UpgradePlanet");
		Assert.Equal(wantLevel, PlayerPrefs.GetInt("Leval_y2"));
		Assert.Equal(wantPoints, PlayerPrefs.GetInt("SkillPoint"));
		// With no planet chosen, the level label stays empty.
		Assert.Equal(select == null ? "" : "閃光星Lv " + wantLevel, Text("PlanetLevel"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AchievementsShowSavedStatsUnlockReachedOnesAndNoticeFor5s()
	{
		Play.Start();
		Play.Do("wait 6");
		// The kill count is set after boot so that the start-up defaults do not overwrite it.
		PlayerPrefs.SetInt("KillEnemyNum", 120);
		Play.Do("tap Btn_Star", "frames 2", "tap Btn_Achievement", "frames 2");
		Assert.Equal("AchievementScene", Application.loadedLevelName);
		// 120 kills reach the targets of 30 and, judging by Achive_02's unlock, the second one,
		// but not 300, so 2 of 10 are unlocked.
		Assert.Equal("已解開成就 : 2\t          未解開成就 : 8", Text("AchievementClearNum"));
		Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("Achive_01"), PlayerPrefs.GetInt("Achive_02"), PlayerPrefs.GetInt("Achive_03") });
		Assert.Equal("毀滅新手\n消滅30隻敵人", Text("Achive_01_Text"));
		Assert.Equal("120/30", Text("Achive_01_Num"));
		Assert.Equal("120/300", Text("Achive_03_Num"));
		Assert.Equal("0/1", Text("Achive_07_Num"));
		Assert.Equal("1/54", Text("Achive_08_Num"));
		Assert.Equal("2/9", Text("Achive_10_Num"));
		Assert.Equal("Achievement_item_5", Play.Get<UISprite>("Achive_01_Img").spriteName);
		Assert.Equal("Achievement_item_4", Play.Get<UISprite>("Achive_02_Img").spriteName);
		Assert.Equal("Achievement_item_0", Play.Get<UISprite>("Achive_03_Img").spriteName);
		// A reached achievement's count is drawn with green 0.7, and one not reached with green 1.
		Assert.Equal(0.7f, Play.Get<UILabel>("Achive_02_Num").color.g);
		Assert.Equal(1f, Play.Get<UILabel>("Achive_03_Num").color.g);

		// The unlock notice is still up at 4.8 s and gone by 5.1 s.
		Play.Do("wait 4.8");
		Assert.NotNull(Play.Find("AchievementClear"));
		Play.Do("wait 0.3");
		Assert.Null(Play.Find("AchievementClear"));
		Play.Do("tap Btn_Back", "frames 2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
	}

	[Theory]
	// Every target reached on a first visit: the nine unlocks chain into the tenth.
	[InlineData(10, 0, true, "Achive_01=0", "AchiveClear=0", "AchiveNotClear=10", "KillEnemyNum=1000",
		"TouchNum=10000", "KillBossNum=1", "MonLevel=54", "PlayGameNum=100")]
	// Nine saved unlocks and no stats: the tenth unlocks alone.
	[InlineData(10, 0, true, "Achive_01=1", "Achive_02=1", "Achive_03=1", "Achive_04=1", "Achive_05=1",
		"Achive_06=1", "Achive_07=1", "Achive_08=1", "Achive_09=1", "AchiveClear=9", "AchiveNotClear=1")]
	// Already unlocked: a stat past its target does not unlock it again.
	[InlineData(1, 9, false, "Achive_01=1", "AchiveClear=1", "AchiveNotClear=9", "KillEnemyNum=50")]
	public void AchievementsChainAndUnlockOnce(int clear, int notClear, bool notice, params string[] saved)
	{
		Open("AchievementScene", saved);
		Assert.Equal(clear, PlayerPrefs.GetInt("AchiveClear"));
		Assert.Equal(notClear, PlayerPrefs.GetInt("AchiveNotClear"));
		Assert.Equal("已解開成就 : " + clear + "\t          未解開成就 : " + notClear, Text("AchievementClearNum"));
		Assert.Equal(clear == 10 ? 1 : 0, PlayerPrefs.GetInt("Achive_10"));
		Assert.Equal(notice, Play.Find("AchievementClear") != null);
		Assert.Equal("Achievement_item_5", Play.Get<UISprite>("Achive_01_Img").spriteName);
	}

	[Fact]
	public void TutorialPagesFadeInTurnAndTheLastLoadsSelect()
	{
		Play.Start();
		Play.Do("wait 6", "tap Btn_Star", "frames 2", "tap Btn_Tutorial", "frames 2");
		Assert.Equal("TurorialScene", Application.loadedLevelName);
		Assert.Equal("tutorial_01", Page().mainTexture.name);
		// The first tap hides ClickHint and starts a fade while tutorial_01 is still the page
		// shown.
		Play.Do("tap Turorial_img", "wait 1");
		Assert.Null(Play.Find("ClickHint"));
		Assert.Equal("tutorial_01", Page().mainTexture.name);
		Assert.InRange(Page().alpha, 0.3f, 0.6f);

		List<string> pages = new List<string>();
		Play.Do("wait 3");
		for (int i = 0; i < 10; i++)
		{
			Assert.NotNull(Play.Find("ClickHint"));
			Assert.Equal(1f, Page().alpha);
			pages.Add(Page().mainTexture.name);
			Play.Do("tap Turorial_img", "wait 4");
		}
		pages.Add(Page().mainTexture.name);
		// Each tap and 4 s wait shows the next page, and the sequence has no tutorial_07.
		Assert.Equal(new[] { "tutorial_02", "tutorial_03", "tutorial_04", "tutorial_05", "tutorial_06", "tutorial_08",
			"tutorial_09", "tutorial_10", "tutorial_11", "tutorial_12", "tutorial_13" }, pages);
		// A tap on the last page loads SelectScene.
		Play.Do("tap Turorial_img", "wait 2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialTapDuringFadeInDoesNothing()
	{
		Open("TurorialScene");
		Play.Do("tap Turorial_img", "wait 2.5");
		Assert.Equal("tutorial_02", Page().mainTexture.name);
		Assert.InRange(Page().alpha, 0.2f, 0.9f);
		// A tap made while the page is still fading in is ignored, so the page stays tutorial_02
		// and finishes fading to 1.
		Play.Do("tap Turorial_img", "wait 2");
		Assert.Equal("tutorial_02", Page().mainTexture.name);
		Assert.Equal(1f, Page().alpha);
		Assert.NotNull(Play.Find("ClickHint"));
		Play.Do("wait 3");
		Assert.Equal(1f, Page().alpha);
	}
}
