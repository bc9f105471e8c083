/*
 * Builds the main round. RoundResources creates the enemy, star, planet and effect prefabs and
 * registers several under names that GamePlayTest loads back with Resources.Load. GamePlayTest
 * then assembles the scene around them. The static fields carry prefabs between the two, so
 * RoundResources must run first, and its own order matters: Enemy reads monPlanet and Planet reads
 * evolution. Objects built outside the UI root are scaled by Px so that their pixel-sized sprites
 * and collider radii match the UI.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>The round: GamePlayTest and its Resources prefabs.</summary>
public static partial class Scenes
{
	/// <summary>One NGUI pixel in world units, for prefabs placed outside the UI root.</summary>
	const float Px = 2f / 800;

	/// <summary>
	/// These stay null until RoundResources assigns them, and Enemy, Planet and GamePlayTest read
	/// them afterwards.
	/// </summary>
	static GameObject monPlanet, bossPrefab, evolution;

	/// <summary>The enemies, stars and planet that EnemyFactory, PoolManager, StarFactory and CreatePlanet load, and the home planet they aim at.</summary>
	static void RoundResources()
	{
		// Must come before the enemies, because Enemy copies monPlanet into each EnemyAI.
		monPlanet = MonPlanetPrefab();
		GameObject explosion = Effect("EnemyExplosion", "Explosion_", 6);
		for (int i = 1; i <= 5; i++)
			Engine.AddResource("Enemy_0" + i, Enemy("Enemy_0" + i, i == 5 ? "Enemy5" : "Enemy", 30, explosion));
		// The boss is not registered by name. It is kept in bossPrefab and has the larger radius
		// 60.
		bossPrefab = Enemy("Boss_01", "Enemy", 60, explosion);
		foreach (string star in new[] { "BlueStar", "RedStar", "YellowStar" })
		{
			GameObject go = Sprite(null, star, 0, 0, star).gameObject;
			// Scaling by Px (0.0025) turns the 30-pixel collider radius into 0.075 world units.
			go.transform.localScale = new Vector3(Px, Px, Px);
			Add<CircleCollider2D>(go).radius = 30;
			Engine.AddResource(star, Prefab(go));
		}
		// Built before the planet so Planet can hand it to PlanetAI; the planets made later in
		// GamePlayTest pick it up the same way.
		evolution = Effect("Evolution", "evolution_", 8);
		GameObject planet = Planet(null, "planet", 0, 0).gameObject;
		planet.transform.localScale = new Vector3(Px, Px, Px);
		Engine.AddResource("planet", Prefab(planet));
	}

	/// <summary>A planet: sprite, collider, PlanetAI with its sound, colour-change sprite and evolution effect.</summary>
	static PlanetAI Planet(GameObject parent, string name, float x, float y)
	{
		UISprite sprite = Sprite(parent, name, x, y, "PN_Complete");
		GameObject go = sprite.gameObject;
		go.tag = "Player";
		Add<CircleCollider2D>(go).radius = 50;
		PlanetAI planet = Add<PlanetAI>(go);
		planet.audioSource = Add<AudioSource>(go);
		planet.planetSprite = sprite;
		// The colour-change sprite starts hidden.
		planet.change_W = Sprite(go, "Change", 0, 0, "stand_0000").gameObject;
		planet.change_W.SetActive(false);
		planet.evolution = evolution;
		return planet;
	}

	/// <summary>A sprite animation that removes itself when played (explosions, evolution).</summary>
	static GameObject Effect(string name, string frames, int count)
	{
		// Starts on frame 0 of the sequence, for example Explosion_0, with count frames in all.
		GameObject go = Sprite(null, name, 0, 0, frames + 0).gameObject;
		PlayAnimation anim = Add<PlayAnimation>(go);
		anim.spriteName = frames;
		anim.spriteNum = count;
		Add<Explosion>(go);
		return Prefab(go);
	}

	/// <summary>An enemy: animated sprite, HP slider, attack label, body, collider and death sound.</summary>
	static GameObject Enemy(string name, string tag, float radius, GameObject explosion)
	{
		// The first frame is name + "_0", for example Enemy_01_0, with eight frames in all.
		UISprite sprite = Sprite(null, name, 0, 0, name + "_0");
		GameObject go = sprite.gameObject;
		go.tag = tag;
		Add<CircleCollider2D>(go).radius = radius;
		Add<Rigidbody2D>(go).drag = 5;
		Add<AudioSource>(go).clip = Clip("EnemyDie");
		// The HP slider sits radius + 10 below the centre and the label the same distance above;
		// for radius 30 that is 40 pixels each way.
		Add<UISlider>(Child(go, "HP", 0, -radius - 10));
		EnemyAI ai = Add<EnemyAI>(go);
		// go.audio is the AudioSource added three lines above.
		ai.audioSouce = go.audio;
		ai.enemySprite = sprite;
		ai.spriteName = name + "_";
		ai.spriteNum = 8;
		ai.attackLab = Label(go, "AttackLabel", 0, radius + 10).gameObject;
		ai.monPlanet = monPlanet;
		ai.EnemyExplosion = explosion;
		return Prefab(go);
	}

	/// <summary>The home planet: trigger collider, blood sprite, dark overlay, buffs and hit animation.</summary>
	static GameObject MonPlanetPrefab()
	{
		GameObject go = Sprite(null, "MonPlanet", 0, 0, "MonPlanet").gameObject;
		go.tag = "MonPlanet";
		go.transform.localScale = new Vector3(Px, Px, Px);
		Add<CircleCollider2D>(go).radius = 100;
		// As a trigger, the home planet reports overlaps without pushing bodies away.
		go.collider2D.isTrigger = true;
		Add<AudioSource>(go).clip = Clip("MonHit");
		MonPlanet mon = Add<MonPlanet>(go);
		mon.bloodSprite = Sprite(go, "Blood", 0, 0, "Blood01");
		mon.dark = Sprite(go, "Dark", 0, 0, "Dark").gameObject;
		mon.dark.SetActive(false);
		mon.buffBlue = Sprite(go, "BuffBlue", 0, 0, "BuffBlue").gameObject;
		mon.buffRed = Sprite(go, "BuffRed", 0, 0, "BuffRed").gameObject;
		mon.buffYellow = Sprite(go, "BuffYellow", 0, 0, "BuffYellow").gameObject;
		mon.damage = Sprite(go, "Damage", 0, 0, "Damage_0").gameObject;
		PlayAnimation hit = Add<PlayAnimation>(mon.damage);
		hit.spriteName = "Damage_";
		hit.spriteNum = 6;
		mon.damage.SetActive(false);
		return Prefab(go);
	}

	/// <summary>
	/// Six x,y pairs: the four corners at (±420, ±220) and the top and bottom points at (0, ±320).
	/// </summary>
	static readonly float[] starSpawners = { -420, 220, 420, 220, 420, -220, -420, -220, 0, 320, 0, -320 };

	static GameObject[] Points(GameObject root, string name, float[] xy)
	{
		// One point per pair, so an odd-length array drops its last value.
		GameObject[] points = new GameObject[xy.Length / 2];
		for (int i = 0; i < points.Length; i++) points[i] = Child(root, name + i, xy[2 * i], xy[2 * i + 1]);
		return points;
	}

	/// <summary>Five digit sprites, ones first, right to left.</summary>
	static List<UISprite> Digits(GameObject parent, string name, float x, float y, string zero)
	{
		List<UISprite> list = new List<UISprite>();
		// Each digit sits 40 pixels left of the one before; x = 560 gives 560, 520, 480, 440, 400.
		for (int i = 0; i < 5; i++) list.Add(Sprite(parent, name + i, x - 40 * i, y, zero));
		return list;
	}

	static void GamePlayTest()
	{
		MainCamera();
		GameObject root = Root();

		// Backdrops: four world-size panels scrolling down; the trigger below the screen puts each back on top.
		for (int i = 0; i < 4; i++)
		{
			UISprite panel = Add<UISprite>(new GameObject("BackGround_" + i));
			panel.spriteName = "BackGround";
			// Panels sit at y = 0, 2, 4 and 6, each 2 units tall, so they stack edge to edge
			// behind everything at z = 5.
			panel.transform.position = new Vector3(0, 2 * i, 5);
			Add<BoxCollider>(panel.gameObject).size = new Vector3(3.2f, 2, 1);
			Add<BackGroundMove>(panel.gameObject);
		}
		GameObject trigger = new GameObject("BGTrigger");
		trigger.tag = "BGTrigger";
		// At y = -3 the trigger lies two units below the lower edge (-1) of the bottom panel.
		trigger.transform.position = new Vector3(0, -3, 5);
		BoxCollider box = Add<BoxCollider>(trigger);
		box.size = new Vector3(3.2f, 0.1f, 1);
		box.isTrigger = true;
		Add<BGTrigger>(trigger);
		DrawCircle circle = Add<DrawCircle>(new GameObject("DrawCircle"));
		circle.lineRenderer = Add<LineRenderer>(circle.gameObject);
		// 250 × Px = 0.625 world units, which matches the 250-pixel orbit of the planets below.
		circle.radius = 250 * Px;

		GameState state = Add<GameState>(new GameObject("GameState"));
		state.monPlanet = monPlanet;
		state.CanSpawnStar = true;
		// Loaded by the name that RoundResources registered it under.
		state.Enemy2 = Resources.Load("Enemy_02") as GameObject;

		EnemyFactory enemies = Add<EnemyFactory>(new GameObject("EnemyFactory"));
		// Eight spawners on a ring off the screen's edges, 1000 pixels out.
		float[] ring = new float[16];
		// Steps of π/4 give eight points 45° apart; i = 2 gives (0, 1000) and i = 4 gives (-1000,
		// 0).
		for (int i = 0; i < 8; i++) { ring[2 * i] = 1000 * Mathf.Cos(i * Mathf.PI / 4); ring[2 * i + 1] = 1000 * Mathf.Sin(i * Mathf.PI / 4); }
		enemies.spawners = Points(root, "Spawner_", ring);
		enemies.enemyPrefab = Resources.Load("Enemy_01") as GameObject;
		enemies.enemyPrefab_2 = Resources.Load("Enemy_02") as GameObject;
		enemies.enemyPrefab_3 = Resources.Load("Enemy_03") as GameObject;
		enemies.enemyPrefab_4 = Resources.Load("Enemy_04") as GameObject;
		enemies.enemyPrefab_5 = Resources.Load("Enemy_05") as GameObject;
		// The boss comes from the static field, not from Resources.
		enemies.BossPrefab = bossPrefab;
		enemies.uiRoot = root;
		enemies.warningAnimation = Sprite(root, "Warning", 0, 150, "Warning").gameObject;
		enemies.warningAnimation.SetActive(false);

		StarFactory stars = Add<StarFactory>(new GameObject("StarFactory"));
		stars.spawners = Points(root, "StarSpawner_", starSpawners);

		// Four planets on the orbit around the home planet.
		for (int i = 0; i < 4; i++)
		{
			// a = 0, π/2, π and 3π/2 place the planets at (250, 0), (0, 250), (-250, 0) and (0,
			// -250).
			float a = i * Mathf.PI / 2;
			Planet(root, "Planet_" + (i + 1), 250 * Mathf.Cos(a), 250 * Mathf.Sin(a)).uiroot = root;
		}

		foreach (string name in new[] { "BlueAttack", "RedAttack", "YellowAttack" })
		{
			UITexture tex = Texture(root, name, 0, 0);
			tex.mainTexture = Tex(name);
			// The attack textures start hidden.
			tex.enabled = false;
		}

		GameObject line = new GameObject("line");
		Add<LineRenderer>(line);
		Add<CircleCollider2D>(line).radius = 0.05f;
		GameObject drawObj = new GameObject("DrawLine");
		DrawLine draw = Add<DrawLine>(drawObj);
		// DrawLine gets the LineRenderer of the prefab copy, with its 0.05-unit collider.
		draw.line = Prefab(line).GetComponent<LineRenderer>();
		draw.UI_root = root;
		draw.audioSource = Add<AudioSource>(drawObj);
		draw.click01 = Clip("click01");
		draw.click02 = Clip("click02");
		draw.click03 = Clip("click03");
		Attacks(draw);

		Buttons();

		GameObject power = Sprite(null, "Power", 0, 0, "Power").gameObject;
		// Power is built outside the UI root, so it is scaled by Px like the other prefabs.
		power.transform.localScale = new Vector3(Px, Px, Px);
		Add<PowerControl>(new GameObject("PowerControl")).Power = Prefab(power);

		// The end panel: score count-up, best score, experience and the two way-out buttons.
		// In front of the planets, so its buttons are the colliders nearest the camera.
		GameObject end = Sprite(root, "EndPanel", 0, 0, "EndPanel").gameObject;
		end.transform.localPosition = new Vector3(0, 0, -10);
		CalculationScore calc = Add<CalculationScore>(end);
		// The score and best-score rows sit 80 pixels apart, with their ones digit at x = 80.
		calc.num_SP = Digits(end, "EndScore_", 80, 100, "W0");
		calc.num_IA = Digits(end, "BestScore_", 80, 20, "W0");
		MonPlanetUpgrade upgrade = Add<MonPlanetUpgrade>(end);
		upgrade.sprite_monTexture = Sprite(end, "MonTexture", -250, -100, "MonPlanet");
		upgrade.lebel_monLevel = Label(end, "MonLevel", 0, -80);
		upgrade.lebel_monExp = Label(end, "MonExp", 0, -130);
		Button(end, "Btn_RePlay", -150, -250);
		Button(end, "Btn_ToSelect", 150, -250);
		// Hidden at start; Score holds it as endScene.
		end.SetActive(false);

		Score score = Add<Score>(Child(root, "Score", 0, 0));
		score.num = Digits(score.gameObject, "Score_", 560, 360, "0");
		score.endScene = end;
		score.monPlanetUpgrafe = upgrade;

		// Clear starts invisible in three ways: alpha 0, sprite disabled and fade tween disabled.
		// EnemyFactory holds it as clear.
		UISprite clear = Sprite(root, "Clear", 0, 100, "01");
		clear.gameObject.tag = "Clear";
		clear.alpha = 0;
		clear.enabled = false;
		TweenAlpha fade = Add<TweenAlpha>(clear.gameObject);
		fade.from = 0;
		fade.to = 1;
		fade.enabled = false;
		Add<Clear>(clear.gameObject);
		enemies.clear = clear.gameObject;
	}
}
