using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Stroke attacks in GamePlayTest: DrawLine and its 18 attack prefabs, the buffs, the recolouring, the boss kill.</summary>
public class AttackTests
{
	// Where strokes end: NGUI (450, 250), off the planets' orbit and away from the home planet.
	const int X = 1090, Y = 650;

	/// <summary>GamePlayTest reached as a user does (GlobalSave has written the Leval_ defaults); waves off unless asked.</summary>
	static DrawLine Round(bool waves = false)
	{
		Play.Start();
		Play.Do("wait 6", "tap Btn_Star", "tap Btn_Start", "wait 2");
		Assert.Equal("GamePlayTest", Application.loadedLevelName);
		EnemyFactory.GetInstance.enemySwitch = waves;
		return Play.Get<DrawLine>("DrawLine");
	}

	static PlanetAI Planet(int i) { return Play.Get<PlanetAI>("Planet_" + (i + 1)); }

	static string At(GameObject go)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return Math.Round(p.x) + " " + Math.Round(p.y);
	}

	/// <summary>Colours planets 1.. as the letters say (Blue, Red, Yellow) and drags from the first over the others to (X, Y), held.</summary>
	static void Stroke(string colours)
	{
		for (int i = 0; i < colours.Length; i++)
		{
			PlanetAI p = Planet(i);
			if (colours[i] == 'B') p.ChangeBlue(); else if (colours[i] == 'R') p.ChangeRed(); else p.ChangeYellow();
		}
		for (int i = 0; i < colours.Length; i++) Play.Do((i == 0 ? "down " : "move ") + At(Planet(i).gameObject));
		Play.Do("move " + X + " " + Y);
	}

	/// <summary>A pooled Enemy_01 at screen (x, y) with that HP, listed as the factory does; state 1 stands still, 2 marches.</summary>
	static EnemyAI Enemy(float x, float y, float hp, byte state)
	{
		GameObject go = PoolManager.Spawn("Enemy_01");
		go.transform.localPosition = new Vector3(x - 640, y - 400, 0);
		EnemyAI ai = go.GetComponent<EnemyAI>();
		ai.ChangeHP(hp);
		ai.state = state;
		GameState.GetEnemyObjList.Add(go);
		return ai;
	}

	/// <summary>The live attack previews / attacks under the UI root.</summary>
	static string[] Attacks() { return Engine.Objects.Where(g => g.name.StartsWith("Attack_")).Select(g => g.name).ToArray(); }

	static void Until(Func<bool> cond, float seconds)
	{
		for (int i = 0; !cond(); i++)
		{
			Assert.True(i < seconds / Time.deltaTime, "timed out");
			Play.Do("frames 1");
		}
	}

	[Fact]
	public void AStrokeAcrossColouredPlanetsFiresWhereItEndsAndHurtsTheEnemyThere()
	{
		DrawLine draw = Round(true);
		Play.Do("wait 8");
		Planet(0).ChangeWhite(100);
		Planet(1).ChangeBlue();
		Planet(2).ChangeBlue();
		GameObject enemy = GameState.GetEnemyObjList.OrderBy(e => e.transform.position.magnitude).First();
		EnemyAI ai = enemy.GetComponent<EnemyAI>();
		Play.Do("down " + At(Planet(1).gameObject));
		Assert.Equal("click01", draw.audioSource.clip.name);
		// Taken once per stroke, white skipped.
		Play.Do("move " + At(Planet(1).gameObject), "move " + At(Planet(0).gameObject), "move " + At(Planet(2).gameObject));
		Assert.Equal("click02", draw.audioSource.clip.name);
		Assert.Equal(new[] { Planet(1).gameObject, Planet(2).gameObject }, GameState.GetTouchObjList);
		Assert.Equal(new[] { "Attack_Blue2(Clone)" }, Attacks());
		Play.Do("move " + At(enemy));
		Vector3 end = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Assert.Equal(3, draw.Line.points.Count);
		Assert.Equal(Planet(2).transform.position.x, draw.Line.points[1].x, 4);
		Assert.Equal(end.x, draw.Line.points[2].x, 4);
		Assert.Equal(end.y, Play.Find("Attack_Blue2(Clone)").transform.position.y, 4);
		Play.Do("up", "frames 10");
		Assert.True(ai.hp <= 0);
		Assert.Equal(0, ai.blood.value);
		Assert.DoesNotContain(enemy, GameState.GetEnemyObjList);
		Assert.Equal(1, PlayerPrefs.GetInt("KillEnemyNum"));
		Assert.Equal("PN_Complete", Play.Get<UISprite>("Planet_2").spriteName);
		Assert.Empty(draw.Line.points);
		Play.Do("wait 2");
		Assert.Empty(Attacks());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void KillingTheBossCountsItAndShowsTheClearBannerFadingInThenOut()
	{
		Round(true);
		EnemyFactory factory = EnemyFactory.GetInstance;
		EnemyFactory.enemyWave = 10;
		Until(() => factory.boss != null, 8);
		factory.boss.transform.localPosition = new Vector3(X - 640, Y - 400, 0);
		UISprite clear = Play.Get<UISprite>("Clear");
		Assert.False(clear.enabled);
		Stroke("YYR");
		Play.Do("up");
		Until(() => PlayerPrefs.GetInt("KillBossNum") == 1, 2);
		Assert.Equal(1, GameState.killBoss);
		Assert.True(clear.enabled);
		Assert.Equal("01", clear.spriteName);
		Play.Do("frames 1");
		Assert.True(factory.boss == null);
		Play.Do("wait 1");
		Assert.Equal(1, clear.alpha);
		Play.Do("wait 4.5");
		Assert.InRange(clear.alpha, 0.1f, 0.9f);
		Play.Do("wait 1");
		Assert.Equal(0, clear.alpha);
	}

	/// <summary>The attack picked by the colours touched in order; one of each picks a random tier 3.</summary>
	[Theory]
	[InlineData("B", "Blue")]
	[InlineData("BB", "Blue2")]
	[InlineData("BBB", "Blue3")]
	[InlineData("R", "Red")]
	[InlineData("RR", "Red2")]
	[InlineData("RRR", "Red3")]
	[InlineData("Y", "Yellow")]
	[InlineData("YY", "Yellow2")]
	[InlineData("YYY", "Yellow3")]
	[InlineData("RB", "Purple")]
	[InlineData("BRR", "PurpleRed")]
	[InlineData("RBB", "PurpleBlue")]
	[InlineData("YR", "Orange")]
	[InlineData("RYY", "OrangeYellow")]
	[InlineData("YRR", "OrangeRed")]
	[InlineData("BY", "Green")]
	[InlineData("BYY", "GreenYellow")]
	[InlineData("YBB", "GreenBlue")]
	[InlineData("RBY", "Blue3 Yellow3 Red3")]
	public void ColourCountsPickTheAttack(string colours, string attacks)
	{
		Round();
		Stroke(colours);
		string name = Assert.Single(Attacks());
		Assert.Contains(name.Substring(7, name.Length - 14), attacks.Split(' '));
		PlayAnimation anim = Play.Get<PlayAnimation>(name);
		Assert.False(anim.enabled);
		Play.Do("up");
		Assert.True(anim.enabled);
		// With no enemy about, every attack still ends and removes itself.
		Play.Do("wait 8");
		Assert.Empty(Attacks());
		Assert.Empty(Engine.Errors);
	}

	/// <summary>
	/// HP left (of 10000, Leval_ keys at 1) of a standing enemy where the stroke ends and of one 500
	/// pixels below it, once the attack is over. Red3 carries its own bonus damage (5).
	/// </summary>
	[Theory]
	[InlineData("B", 9950, 10000)]
	[InlineData("BB", 9900, 10000)]
	[InlineData("BBB", 9850, 10000)]
	[InlineData("R", 9935, 10000)]
	[InlineData("RR", 9870, 10000)]
	[InlineData("RRR", 9220, 10000)]
	[InlineData("Y", 9920, 10000)]
	[InlineData("YY", 9840, 10000)]
	[InlineData("YYY", 9840, 10000)]
	[InlineData("RB", 4200, 4200)] // lightning: 58% of max HP to each enemy, nearest first
	[InlineData("BRR", 6360, 10000)] // poison: 7 pulses of 520
	[InlineData("RBB", 0, 10000)] // bug: dies after 1.7 s
	[InlineData("YR", -500, 10000)] // burn: 35% of max HP a pulse, dead at the third
	[InlineData("RYY", 4000, 10000)] // wind: 5 pulses of 1200
	[InlineData("YRR", 9520, 9520)] // bullets: 480 to each enemy, nearest first
	[InlineData("BY", 3100, 10000)] // 3 pulses of 23% of max HP
	[InlineData("BYY", 8560, 10000)] // seal: 3 pulses of 480
	[InlineData("YBB", 100, 10000)] // bubble: 99% of HP after 1.5 s
	public void EachAttackHurtsTheEnemiesInItsArea(string colours, float hpIn, float hpOut)
	{
		Round();
		Stroke(colours);
		EnemyAI inside = Enemy(X, Y, 10000, 1), outside = Enemy(X, Y - 500, 10000, 1);
		Play.Do("up", "wait 8");
		Assert.Equal(hpIn, inside.hp, 0);
		Assert.Equal(hpOut, outside.hp, 0);
		Assert.Empty(Attacks());
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheBubbleWaitsByTheGreenBluePlanetsLevel()
	{
		Round();
		PlayerPrefs.SetInt("Leval_gb", 3);
		Stroke("YBB");
		EnemyAI inside = Enemy(X, Y, 10000, 1);
		Play.Do("up", "wait 0.46");
		Assert.Equal(10000, inside.hp);
		Play.Do("wait 0.06");
		Assert.Equal(100, inside.hp, 0);
	}

	/// <summary>
	/// Pixels two marching enemies (80 a second) close on the home planet in the second after the
	/// attack: one where the stroke ends, one 500 pixels below it.
	/// </summary>
	[Theory]
	[InlineData("B", 26, 30, 78, 82)] // slowed to 0.35 in the area
	[InlineData("BBB", 1, 4, 10, 14)] // everyone slowed to 0.15, the area again to 0.2
	[InlineData("BY", 0, 0, 78, 82)] // stopped
	[InlineData("YR", 98, 102, 78, 82)] // burning: 1.25 times faster
	[InlineData("RBB", 198, 202, 78, 82)] // bugged: 2.5 times faster
	[InlineData("R", -1000, -200, 78, 82)] // knocked back
	[InlineData("RRR", -2000, -200, -1000, -200)] // everyone knocked back, the area twice
	[InlineData("BYY", -2, 0, 44, 48)] // sealed: everyone pulled to the attack at 120 a second
	[InlineData("Y", -60, 60, 78, 82)] // confused: off to random points
	public void EachAttackMovesTheEnemiesAsItsScriptSays(string colours, float inLow, float inHigh, float outLow, float outHigh)
	{
		Round();
		Stroke(colours);
		EnemyAI inside = Enemy(X, Y, 10000, 2), outside = Enemy(X, Y - 500, 10000, 2);
		Play.Do("up");
		float a = inside.transform.localPosition.magnitude, b = outside.transform.localPosition.magnitude;
		Play.Do("wait 1");
		Assert.InRange(a - inside.transform.localPosition.magnitude, inLow, inHigh);
		Assert.InRange(b - outside.transform.localPosition.magnitude, outLow, outHigh);
	}

	/// <summary>
	/// Three of a kind start a buff on the home planet: overlay at 0.3 and buff shown, gone after the
	/// wait; under Yellow3's protection an enemy reaching the home planet takes no blood.
	/// </summary>
	[Theory]
	[InlineData("BBB", "BlueAttack", "BuffBlue", 8, 2)]
	[InlineData("YYY", "YellowAttack", "BuffYellow", 6, 3)]
	[InlineData("RRR", "RedAttack", "BuffRed", 6, 2)]
	public void ThreeOfAKindStartTheirBuff(string colours, string overlay, string buff, float wait, int blood)
	{
		Round();
		Stroke(colours);
		Play.Do("up");
		UITexture tex = Play.Get<UITexture>(overlay);
		Assert.True(tex.enabled);
		Assert.Equal(0.3f, tex.alpha, 3);
		Assert.NotNull(Play.Find(buff));
		Assert.Equal(colours == "BBB" ? 0.3f : 1, GameState.changPlanetCD);
		Assert.Equal(colours == "RRR" ? 5 : 0, GameState.bonusDamage);
		Enemy(640, 550, 10, 2);
		Play.Do("wait 1");
		Assert.Equal(blood, GameState.monBlood);
		Play.Do("wait " + (wait - 1));
		Assert.NotNull(Play.Find(buff));
		Play.Do("wait 0.3");
		Assert.False(tex.enabled);
		Assert.Null(Play.Find(buff));
		Assert.Equal(1, GameState.changPlanetCD);
		Assert.Equal(0, GameState.bonusDamage);
	}

	[Fact]
	public void ALaterBuffKeepsItsWholeTime()
	{
		Round();
		Stroke("YYY");
		Play.Do("up", "wait 4");
		Stroke("RRR");
		Play.Do("up", "wait 5");
		Assert.NotNull(Play.Find("BuffRed"));
		Assert.Equal(5, GameState.bonusDamage);
		Play.Do("wait 1.5");
		Assert.Null(Play.Find("BuffRed"));
		Assert.Equal(0, GameState.bonusDamage);
	}

	/// <summary>An attack played again makes no second pass: one bug speed-up, seven poison pulses.</summary>
	[Fact]
	public void AnAttackPlayedAgainHitsOnce()
	{
		Round();
		Stroke("RBB");
		EnemyAI bugged = Enemy(X, Y, 10000, 2);
		Play.Do("up");
		Play.Get<PurpleBlueRangeAttack>("Attack_PurpleBlue(Clone)").PlayUpdate();
		float a = bugged.transform.localPosition.magnitude;
		Play.Do("wait 1");
		Assert.InRange(a - bugged.transform.localPosition.magnitude, 198, 202);

		Round();
		Stroke("BRR");
		EnemyAI poisoned = Enemy(X, Y, 10000, 1);
		Play.Do("up");
		Play.Get<PurpleRedRangeAttack>("Attack_PurpleRed(Clone)").PlayUpdate();
		Play.Do("wait 8");
		Assert.Equal(6360, poisoned.hp, 0);
	}

	/// <summary>Touched planets turn white and the i-th takes a colour after (i+1)*0.5 times the change CD (Blue3 makes it 0.3).</summary>
	[Theory]
	[InlineData("YRR", 1)]
	[InlineData("BBB", 0.3f)]
	public void TouchedPlanetsTurnWhiteThenRecolourInTurn(string colours, float cd)
	{
		Round();
		Stroke(colours);
		Play.Do("up");
		float t0 = Time.time;
		for (int i = 0; i < 3; i++)
			Assert.Equal("PN_Complete", Play.Get<UISprite>("Planet_" + (i + 1)).spriteName);
		for (int i = 0; i < 3; i++)
		{
			Until(() => Time.time >= t0 + (i + 1) * 0.5f * cd - 0.03f, 2);
			Assert.Equal(0, Planet(i).planetAttackState);
			Play.Do("frames 2");
			Assert.Contains(Planet(i).planetAttackState, new byte[] { 1, 4, 7 });
			if (i < 2) Assert.Equal(0, Planet(i + 1).planetAttackState);
		}
	}
}
