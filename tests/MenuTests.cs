/*
 * Drives the game from boot through its menus with text commands and checks the loaded scene name,
 * saved PlayerPrefs values and a few component fields after each step. Each test starts a fresh
 * world through Play.Start, Play.Load or Host.Start with a prefs file, then issues wait, frames,
 * tap, click and key commands. The asserts pin down the timing the menus need, for instance when
 * the splash gives way to the start scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Boot, menu navigation and loading, through the host's scenes.</summary>
public class MenuTests
{
	[Fact]
	public void BootShowsTitleAfterSplashWritesDefaultsAndCountsPresses()
	{
		Play.Start();
		// The splash must still be up at 5.4 s and gone by 5.6 s, which fixes its length within
		// that 0.2 s window.
		Play.Do("wait 5.4");
		Assert.Equal("SplashScene", Application.loadedLevelName);
		Play.Do("wait 0.2");
		Assert.Equal("StartScene", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("MonLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("SkillPoint"));
		Assert.Equal(10, PlayerPrefs.GetInt("AchiveNotClear"));
		// Two clicks take TouchNum from 0 to 2, so each click counts exactly once.
		Play.Do("click 100 700", "click 100 700");
		Assert.Equal(2, PlayerPrefs.GetInt("TouchNum"));
		AudioSource music = Play.Get<AudioSource>("GlobalSave");
		Assert.Equal("StartScene", music.clip.name);

		// The music object survives the loads and switches to the play clip in GamePlayTest.
		Play.Do("tap Btn_Star", "frames 2", "tap Btn_Start", "wait 1.5");
		Assert.Equal("GamePlayTest", Application.loadedLevelName);
		Assert.Equal("PlayScene", music.clip.name);
		Play.Do("wait 5");
		Assert.Equal(1, music.volume, 3);
	}

	[Fact]
	public void LaterStartKeepsSavedValues()
	{
		string file = Path.GetTempFileName();
		// The file stands in for an earlier session's prefs, one Key=value line each.
		File.WriteAllLines(file, new[] { "MonLevel=4", "TouchNum=7" });
		Host.Start(file);
		Play.Do("wait 6", "click 100 700", "quit");
		string saved = File.ReadAllText(file);
		File.Delete(file);
		Assert.Contains("MonLevel=4", saved);
		// The saved 7 becomes 8 after one click, and SkillPoint is written at 1 even though the
		// file never set it.
		Assert.Contains("TouchNum=8", saved);
		Assert.Contains("SkillPoint=1", saved);
	}

	[Fact]
	public void ButtonsAndEscapeRouteBetweenScenes()
	{
		Play.Start();
		Play.Do("wait 6", "tap Btn_Credits", "frames 2");
		Assert.Equal("CreditsScene", Application.loadedLevelName);
		Play.Do("tap Btn_Back", "frames 2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
		Play.Do("tap Btn_Credits", "frames 2", "key Escape", "frames 2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
		Play.Do("tap Btn_Shop", "frames 2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
		Play.Do("tap Btn_Back", "frames 2");
		Assert.Equal("StartScene", Application.loadedLevelName);
		Play.Do("tap Btn_Star", "frames 2", "key Escape", "frames 2");
		Assert.Equal("StartScene", Application.loadedLevelName);
		// Do returns false once a command finds the game has quit, so Escape in StartScene is
		// expected to quit the game.
		Assert.False(Play.Do("key Escape"));
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void ExitQuitsAndStartCountsGamesThroughLoading()
	{
		Play.Start();
		Assert.False(Play.Do("wait 6", "tap Btn_Exit"));

		Play.Load("SelectScene");
		PlayerPrefs.SetInt("PlayGameNum", 3);
		Play.Do("tap Btn_Start", "frames 1");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal("GamePlayTest", Global.GetInstance().loadName);
		Assert.Equal(4, PlayerPrefs.GetInt("PlayGameNum"));
	}

	[Fact]
	public void LoadingWaitsASecondOrATap()
	{
		Play.Load("SelectScene");
		Play.Do("tap Btn_Start", "wait 0.5");
		Texture shown = Play.Get<UITexture>("LoadingTexture").mainTexture;
		Assert.StartsWith("Loading_000", shown.name);
		Play.Do("wait 0.4");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.NotSame(shown, Play.Get<UITexture>("LoadingTexture").mainTexture);
		Play.Do("wait 0.2");
		Assert.Equal("GamePlayTest", Application.loadedLevelName);

		Play.Load("SelectScene");
		Play.Do("tap Btn_Start", "frames 4", "click 640 400", "frames 3");
		Assert.Equal("GamePlayTest", Application.loadedLevelName);
	}
}
