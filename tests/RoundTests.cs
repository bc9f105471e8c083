/*
 * Plays the round scene and checks waves, enemy kinds and HP, the home planet's blood, score,
 * experience, stars and pooling. Helpers spawn pooled enemies onto the home planet, tap it, or run
 * frames until a condition holds. They also read numbers back from digit sprites. Tests share
 * static game state such as GameState lists, EnemyFactory.enemyWave and Score.score, so each one
 * starts with Play.Load or Play.Start. Several tests poke that state directly, such as the wave
 * number, a factory cooldown or the score, and then run frames to see how the game reacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The round (GamePlayTest): waves, the home planet, score and the end of round.</summary>
public class RoundTests
{
	static GameObject Root { get { return Play.Find("UI Root"); } }
	static List<GameObject> Enemies { get { return GameState.GetEnemyObjList; } }
	static EnemyAI AI(GameObject go) { return go.GetComponent<EnemyAI>(); }
	static string Sprite(string name) { return Play.Get<UISprite>(name).spriteName; }
	/// <summary>
	/// Positions are compared in the UI root's local space, so distances such as the 250 orbit are
	/// in UI units, not world units.
	/// </summary>
	static Vector3 Local(GameObject go) { return Root.transform.InverseTransformPoint(go.transform.position); }

	/// <summary>The number shown by five digit sprites (ones first), read through their names.</summary>
	static int Digits(string prefix)
	{
		string s = "";
		// Reads index 4 down to 0, so the highest digit comes first, and drops a leading 'W' from
		// each sprite name. Sprites reading W0,W0,W0,W0,W6 give "00006", which parses to 6. Any
		// other character left in a name makes int.Parse throw.
		for (int i = 4; i >= 0; i--) s += Sprite(prefix + i).TrimStart('W');
		return int.Parse(s);
	}

	/// <summary>Runs frames until cond holds, failing after seconds of game time.</summary>
	static void Until(Func<bool> cond, float seconds)
	{
		for (int i = 0; !cond(); i++)
		{
			// The limit in frames is seconds divided by the frame time. At 0.02 s a frame, a 40 s
			// limit allows 2000 frames before the assert fails.
			Assert.True(i < seconds / Time.deltaTime, "timed out");
			Play.Do("frames 1");
		}
	}

	/// <summary>Puts n pooled Enemy_01s on the home planet and runs the frame in which they hit it.</summary>
	static void Hit(int n)
	{
		for (int i = 0; i < n; i++)
		{
			GameObject e = PoolManager.Spawn("Enemy_01");
			// The enemies sit 10 units apart along x from the origin, where the home planet is
			// found at the start of a round.
			e.transform.localPosition = new Vector3(10 * i, 0, 0);
			// Adding them to GameState's enemy list is what lets the round see them. A spawned
			// enemy that is not in the list takes no part.
			Enemies.Add(e);
		}
		// One frame is enough for them to land. Callers check blood and the end panel right after.
		Play.Do("frames 1");
	}

	static void Taps(int n)
	{
		for (int i = 0; i < n; i++) Play.Do("tap MonPlanet(Clone)");
	}

	[Fact]
	public void ARoundSendsPooledWavesThatMarchOnTheHomePlanetWhilePlanetsOrbit()
	{
		Play.Load("GamePlayTest");
		// The home planet sits at the world origin, which Hit and the enemy distance checks rely
		// on.
		Assert.Equal(Vector3.zero, Play.Find("MonPlanet(Clone)").transform.position);
		Vector3 planet = Local(Play.Find("Planet_1"));
		Play.Do("wait 2.8");
		// At 2.8 s no wave has come yet, but stars have already spawned.
		Assert.Empty(Enemies);
		Assert.NotEmpty(GameState.GetStarObjList);
		Assert.EndsWith("Star(Clone)", GameState.GetStarObjList[0].name);
		foreach (string p in new[] { "Planet_1", "Planet_2", "Planet_3", "Planet_4" })
			Assert.Contains(Sprite(p), new[] { "PF-1_Complete", "PD-1_Complete", "PL-1_Complete" });
		Vector3 moved = Local(Play.Find("Planet_1"));
		// The planets orbit at radius 250 around the root's origin, and in 2.8 s they move more
		// than 50 units along that circle.
		Assert.Equal(250, moved.magnitude, 0);
		Assert.True(Vector3.Distance(planet, moved) > 50);
		// Backdrops: the first panel went below the screen at 1.95 s and was put back on top (+8).
		Assert.InRange(Play.Find("BackGround_0").transform.position.y, 4.9f, 5.5f);
		Assert.Equal(63, Play.Get<LineRenderer>("DrawCircle").points.Count);

		Play.Do("wait 0.3");
		// The first wave comes between 2.8 and 3.1 s with one enemy of 10 HP, and enemyWave counts
		// it as 1.
		GameObject first = Assert.Single(Enemies);
		Assert.Equal("Enemy_01(Clone)", first.name);
		Assert.Same(Root.transform, first.transform.parent);
		Assert.NotNull(first.GetComponent<PoolObject>());
		Assert.Equal(10, AI(first).hp);
		Assert.Equal(1, EnemyFactory.enemyWave);
		float far = Local(first).magnitude;
		Play.Do("wait 1");
		// Enemies close in at about 80 units per second, so the distance drops by 79 to 81 in one
		// second.
		Assert.InRange(Local(first).magnitude, far - 81, far - 79);

		Play.Do("wait 4");
		Assert.Equal(2, EnemyFactory.enemyWave);
		// The second wave's HP is 20, matching (w+1)*10 with w=1.
		Assert.Equal(20, AI(Enemies.Last()).hp);
		Play.Do("key Escape", "frames 1");
		Assert.Equal("SelectScene", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>The wave after enemyWave w: kinds (1 to enemyType), count, HP (w+1)*10, and the boss on tens.</summary>
	[Theory]
	[InlineData(4, 1, 1, false)]
	[InlineData(5, 2, 1, false)]
	[InlineData(10, 1, 2, true)]
	[InlineData(30, 5, 1, true)]
	public void WaveSchedule(int wave, int kinds, int count, bool boss)
	{
		// Seed 3 makes the random choice of enemy kinds the same on every run.
		Play.Load("GamePlayTest", 3);
		Play.Do("wait 3.1");
		EnemyFactory factory = Play.Get<EnemyFactory>("EnemyFactory");
		// The wave number is overwritten after the first wave has spawned, so the next spawn uses
		// wave as its w.
		EnemyFactory.enemyWave = wave;
		Play.Do("wait 5");
		Assert.Equal(kinds, factory.enemyType);
		// The new wave is picked out by its max HP. For wave 10 that is 110.
		List<GameObject> wave2 = Enemies.FindAll(e => AI(e).maxHp == (wave + 1) * 10);
		Assert.Equal(count, wave2.Count);
		// name[7] is the digit after "Enemy_0" in "Enemy_0N(Clone)", and it must lie within the
		// kinds allowed.
		Assert.All(wave2, e => Assert.InRange(e.name[7] - '0', 1, kinds));
		Assert.Equal(wave + 1, EnemyFactory.enemyWave);
		// The Warning sign appears only on boss waves, which are 10 and 30 in the data.
		Assert.Equal(boss, Play.Find("Warning") != null);
		if (!boss) return;
		Play.Do("wait 3");
		Assert.Null(Play.Find("Warning"));
		// The boss's max HP is (w+1)*200, e.g. 2200 for wave 10, and the boss does not come from
		// the pool.
		Assert.Equal((wave + 1) * 200, AI(factory.boss).maxHp);
		Assert.Null(factory.boss.GetComponent<PoolObject>());
		int before = Enemies.Count;
		// Setting the cooldown to its limit makes the next frame spawn one minion. The minion has
		// (w+1)*50 HP and does not advance enemyWave.
		factory.currentCD = EnemyFactory.CD;
		Play.Do("frames 1");
		GameObject minion = Enemies.Last();
		Assert.Equal(before + 1, Enemies.Count);
		Assert.Equal((wave + 1) * 50, AI(minion).maxHp);
		Assert.Equal(wave + 1, EnemyFactory.enemyWave);
	}

	[Theory]
	[InlineData("Enemy_04", 250)]
	[InlineData("Enemy_01", 180)]
	public void OnlyEnemy04RegainsHpEveryThreeSeconds(string kind, float hp)
	{
		Play.Load("GamePlayTest");
		GameObject e = PoolManager.Spawn(kind);
		// The enemy is placed far from the home planet so that it is not lost there during the 3.1
		// s the test runs.
		e.transform.localPosition = new Vector3(-800, 560, 0);
		AI(e).ChangeHP(250);
		// ChangeHP sets the maximum and current HP to 250 here, and SetHP(-70) leaves 180. Only
		// Enemy_04 climbs back to 250 after 3 s. Enemy_01 stays at 180, so its bar reads 180/250 =
		// 0.72.
		AI(e).SetHP(-70);
		Play.Do("wait 2.9");
		Assert.Equal(180, AI(e).hp);
		Play.Do("wait 0.2");
		Assert.Equal(hp, AI(e).hp);
		Assert.Equal(hp / 250, AI(e).blood.value, 3);
	}

	[Fact]
	public void AnEnemy5ThatDiesLeavesTwoEnemy01()
	{
		Play.Load("GamePlayTest");
		Play.Do("wait 3.1");
		GameObject e = PoolManager.Spawn("Enemy_05");
		e.transform.localPosition = new Vector3(-800, 560, 0);
		Enemies.Add(e);
		// This kill splits the enemy into two Enemy_01s at x -730 and -780, which are offsets of
		// 70 and 20 from -800. It leaves KillEnemyNum at 0.
		AI(e).SetHP(-1000);
		Play.Do("frames 1");
		Assert.False(e.activeSelf);
		Assert.DoesNotContain(e, Enemies);
		List<GameObject> copies = Enemies.FindAll(c => c.transform.localPosition.y == 560);
		Assert.Equal(new[] { -730f, -780f }, copies.Select(c => c.transform.localPosition.x));
		Assert.All(copies, c => { Assert.Equal("Enemy_01(Clone)", c.name); Assert.Equal(10, AI(c).hp); });
		Assert.Equal(0, PlayerPrefs.GetInt("KillEnemyNum"));
		Assert.NotNull(Play.Find("EnemyExplosion(Clone)"));
	}

	[Fact]
	public void TheHomePlanetBleedsShakesTheCameraEndsTheRoundAndAnswersTapsAndDrags()
	{
		Play.Load("GamePlayTest");
		Play.Do("down 640 400");
		Assert.Equal(Vector3.zero, Play.Find("Power(Clone)").transform.position);
		Play.Do("move 700 420");
		Vector3 power = Play.Find("Power(Clone)").transform.position;
		// A drag of 60 px right and 20 px up from screen centre puts Power at (0.15, 0.05), i.e.
		// 0.0025 world units per pixel.
		Assert.Equal(0.15f, power.x, 4);
		Assert.Equal(0.05f, power.y, 4);
		Play.Do("up");
		Assert.Null(Play.Find("Power(Clone)"));

		// Natural waves are left to take the first blood point, with up to 40 s allowed.
		Until(() => GameState.monBlood == 2, 40);
		Assert.Equal("Blood02", Sprite("Blood"));
		Assert.NotNull(Play.Find("Dark"));
		Play.Do("wait 0.1");
		// The hit shakes the camera by shifting its viewport rect, which is back to full screen
		// 0.8 s later.
		Assert.NotEqual(0, Camera.main.rect.x);
		Assert.Equal(1, PlayerPrefs.GetInt("KillEnemyNum"));
		Play.Do("wait 0.7");
		Assert.Equal(new Rect(0, 0, 1, 1), Camera.main.rect);

		Until(() => GameState.monBlood == 1, 40);
		// Pooled objects are listed before the last hit. Ending the round must destroy every one
		// of them.
		List<GameObject> pooled = Engine.Objects.FindAll(g => g.GetComponent<PoolObject>() != null);
		Until(() => GameState.monBlood == 0, 40);
		Play.Do("frames 1");
		Assert.Equal("Blood04", Sprite("Blood"));
		Assert.All(pooled, g => Assert.True(g == null));
		Assert.False(Play.Get<EnemyFactory>("EnemyFactory").enemySwitch);
		Assert.NotNull(Play.Find("EndPanel"));
		// Taps on the home planet still force wave 30 and score 150 after the round has ended.
		Taps(5);
		Assert.Equal(30, EnemyFactory.enemyWave);
		Assert.Equal(150, Score.score);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>Hits one at a time: the blood sprite steps down, the third ends the round; a shield keeps the blood.</summary>
	[Theory]
	[InlineData(false, 1, "Blood02", true, 1)]
	[InlineData(false, 2, "Blood03", true, 2)]
	[InlineData(false, 3, "Blood04", true, 2)]
	[InlineData(true, 3, "Blood01", false, 3)]
	public void BloodStagesAndGameOver(bool shield, int hits, string sprite, bool dark, int kills)
	{
		Play.Load("GamePlayTest");
		// The shield flag is set before the frames run, so BuffYellow shows and hits leave the
		// blood at 3.
		GameState.protection = shield;
		Play.Do("frames 2");
		Assert.Equal(shield, Play.Find("BuffYellow") != null);
		for (int i = 0; i < hits; i++) { Hit(1); Play.Do("frames 1"); }
		Assert.Equal(sprite, Sprite("Blood"));
		Assert.Equal(dark, Play.Find("Dark") != null);
		Assert.Equal(shield ? 3 : 3 - hits, GameState.monBlood);
		// Without a shield the kill count stops at 2 when the third hit ends the round. With a
		// shield all three hits count.
		Assert.Equal(kills, PlayerPrefs.GetInt("KillEnemyNum"));
		bool over = GameState.monBlood == 0;
		Assert.Equal(over, Play.Find("EndPanel") != null);
		Assert.Equal(!over, Play.Get<EnemyFactory>("EnemyFactory").enemySwitch);
	}

	/// <summary>The first tap opens a 1 s window; five taps inside it force wave 30 and score 150.</summary>
	[Theory]
	[InlineData(5, 0, 0, true)]
	[InlineData(3, 0.5f, 2, true)]
	[InlineData(4, 1.1f, 1, false)]
	[InlineData(4, 1.1f, 4, false)]
	public void FiveTapsWithinOneSecondForceTheLastWaves(int first, float gap, int second, bool forced)
	{
		Play.Load("GamePlayTest");
		Taps(first);
		// InvariantCulture keeps the decimal point as "0.5" so the wait command parses the same
		// under any locale.
		Play.Do("wait " + gap.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Taps(second);
		Assert.Equal(forced ? 30 : 0, EnemyFactory.enemyWave);
		// Five taps in one window force wave 30 and score 150. In the 4+4 case the second batch
		// opens a new window that holds only 4 taps.
		Assert.Equal(forced, Score.score == 150);
	}

	[Fact]
	public void TheEndPanelCountsTheScoreSavesTheBestAndFeedsExperience()
	{
		Play.Start();
		PlayerPrefs.SetInt("MonLevel", 1);
		PlayerPrefs.SetInt("MonEXP", 0);
		PlayerPrefs.SetInt("SkillPoint", 0);
		Application.LoadLevel("GamePlayTest");
		Play.Do("frames 2", "wait 3");
		// The score reads 4 at 3 s and 6 at 5 s, and the tens digit sprite stays hidden while the
		// score has one digit.
		Assert.Equal(4, Digits("Score_"));
		Assert.False(Play.Get<UISprite>("Score_1").enabled);
		Play.Do("wait 2");
		Assert.Equal(6, Digits("Score_"));
		Hit(3);
		Play.Do("frames 1");
		Assert.Equal("1", Play.Get<UILabel>("MonLevel").text);
		Assert.Equal("0/200", Play.Get<UILabel>("MonExp").text);
		Play.Do("wait 0.1");
		// After 0.1 s the end score is still counting up toward 6.
		Assert.InRange(Digits("EndScore_"), 1, 5);
		// The first Btn_RePlay tap skips the count to 6 and saves the best score. Only the second
		// tap replays, through LoadingScene.
		Play.Do("tap Btn_RePlay");
		Assert.Equal("GamePlayTest", Application.loadedLevelName);
		Assert.Equal(6, Digits("EndScore_"));
		Assert.Equal(6, Digits("BestScore_"));
		Assert.Equal(6, PlayerPrefs.GetInt("BestScore"));
		Until(() => MonPlanetUpgrade.levelDown, 1);
		// Experience is added only after MonPlanetUpgrade.levelDown turns true, giving 6 of the
		// level-1 cap of 200.
		Assert.Equal("6/200", Play.Get<UILabel>("MonExp").text);
		Assert.Equal(6, PlayerPrefs.GetInt("MonEXP"));
		Play.Do("tap Btn_RePlay");
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Play.Do("wait 1.2");
		Assert.Equal("GamePlayTest", Application.loadedLevelName);
		Play.Do("wait 3.2");
		Assert.Equal("Enemy_01(Clone)", Assert.Single(Enemies).name);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// Score s at the end of a round: BestScore kept unless beaten; exp added point by point, the
	/// level rises at the cap with the count restarting from 0, a skill point per level; none past 55.
	/// </summary>
	[Theory]
	[InlineData(100, 1, 0, 50, 100, 1, 50, 0)]
	[InlineData(100, 1, 190, 150, 150, 2, 140, 1)]
	[InlineData(0, 1, 0, 460, 460, 3, 10, 2)]
	[InlineData(0, 55, 7, 30, 30, 55, 7, 0)]
	[InlineData(0, 31, 0, 30, 30, 31, 30, 0)]
	public void EndOfRoundSavesBestScoreAndExperience(int best, int level, int exp, int score, int newBest, int newLevel, int newExp, int points)
	{
		Play.Start();
		PlayerPrefs.SetInt("BestScore", best);
		PlayerPrefs.SetInt("MonLevel", level);
		PlayerPrefs.SetInt("MonEXP", exp);
		PlayerPrefs.SetInt("SkillPoint", 1);
		Application.LoadLevel("GamePlayTest");
		Play.Do("frames 2");
		Score.score = score;
		// The score is set directly, and three hits then end the round with that score.
		Hit(3);
		// The exp count sees a tap only in a frame it resumes (every 0.03 s): two taps a frame apart.
		Play.Do("frames 2", "click 100 700", "wait 0.1", "click 100 700", "frames 1", "click 100 700");
		// Row 2: 10 points fill 200, the level rises to 2, and 140 remains. Row 3: 460 less 200
		// leaves 260, and ending at level 3 with 10 means a level-2 cap of 250.
		Assert.Equal(newBest, PlayerPrefs.GetInt("BestScore"));
		Assert.Equal(newLevel, PlayerPrefs.GetInt("MonLevel"));
		Assert.Equal(newExp, PlayerPrefs.GetInt("MonEXP"));
		Assert.Equal(1 + points, PlayerPrefs.GetInt("SkillPoint"));
	}

	[Fact]
	public void FourEnemiesLandingTheLastHitsTogetherEndTheRoundOnce()
	{
		Play.Start();
		PlayerPrefs.SetInt("MonLevel", 1);
		PlayerPrefs.SetInt("MonEXP", 0);
		Application.LoadLevel("GamePlayTest");
		Play.Do("frames 2");
		Score.score = 20;
		Hit(4);
		// Four hits against 3 blood leave monBlood at 0, not below it.
		Assert.Equal(0, GameState.monBlood);
		// Experience must reach exactly 20, so the round's end adds the score once, not once per
		// hit.
		Until(() => PlayerPrefs.GetInt("MonEXP") == 20, 5);
		Play.Do("tap Btn_ToSelect", "wait 1.2");
		Assert.Equal("SelectScene", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AStarWaitsWhileEnemiesStandOnEverySpawner()
	{
		Play.Load("GamePlayTest");
		StarFactory stars = Play.Get<StarFactory>("StarFactory");
		int count = GameState.GetStarObjList.Count;
		List<GameObject> guards = new List<GameObject>();
		foreach (GameObject spawner in stars.spawners)
		{
			GameObject e = PoolManager.Spawn("Enemy_01");
			e.transform.localPosition = spawner.transform.localPosition;
			// Each spawner is covered by a standing enemy at its own position, with AI state 1.
			AI(e).state = 1;
			Enemies.Add(e);
			guards.Add(e);
		}
		// Setting the cooldown to its limit makes the factory try to place a star on the next
		// frame.
		stars.currentCD = StarFactory.CD;
		Play.Do("frames 5");
		Assert.Equal(count, GameState.GetStarObjList.Count);
		// Moving one guard 300 units away frees its spawner, and the star appears at that spawner.
		guards[0].transform.localPosition += new Vector3(0, 300, 0);
		Play.Do("wait 1");
		Assert.Equal(count + 1, GameState.GetStarObjList.Count);
		Assert.Equal(stars.spawners[0].transform.position, GameState.GetStarObjList.Last().transform.position);
	}

	[Fact]
	public void PoolManagerReusesItsOwnInstancesAndDestroysTheRest()
	{
		Play.Load("GamePlayTest");
		GameObject a = PoolManager.Spawn("Enemy_02");
		Assert.Equal("Enemy_02(Clone)", a.name);
		Assert.Same(Root.transform, a.transform.parent);
		PoolManager.Despawn(a);
		Assert.False(a.activeSelf);
		// Despawn deactivates the object and Spawn hands the same instance back, active again.
		Assert.Same(a, PoolManager.Spawn("Enemy_02"));
		Assert.True(a.activeSelf);
		Assert.Equal("Enemy_02(Clone)", a.name);

		GameObject boss = NGUITools.AddChild(Root, Play.Get<EnemyFactory>("EnemyFactory").BossPrefab);
		PoolManager.Despawn(boss);
		GameObject b = PoolManager.Spawn("Enemy_03");
		PoolManager.Despawn(b);
		PoolManager.ClearPools();
		Play.Do("frames 1");
		// The boss, which was never spawned from the pool, and every pooled instance are
		// destroyed. Unity's overloaded == makes destroyed objects compare equal to null.
		Assert.True(boss == null && a == null && b == null);

		GameObject c = PoolManager.Spawn("Enemy_03");
		PoolManager.Despawn(c);
		Application.LoadLevel("GamePlayTest");
		Play.Do("frames 1");
		// Reloading the scene destroys the pooled instance, so Spawn builds a new one under the
		// new UI root.
		GameObject d = PoolManager.Spawn("Enemy_03");
		Assert.True(c == null);
		Assert.NotSame(c, d);
		Assert.True(d.activeSelf);
		Assert.Same(Root.transform, d.transform.parent);
	}
}
