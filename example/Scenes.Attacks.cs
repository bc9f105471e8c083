using System;
using UnityEngine;

/// <summary>DrawLine's 18 attack prefabs.</summary>
public static partial class Scenes
{
	// DrawLine field attackRange_NAME, its script, radius of the area in NGUI pixels, frames of the
	// attack's animation (NAME0...) and of its effect's (NAMEEffect0...).
	static readonly object[][] attackKinds = {
		new object[] { "Blue", typeof(BlueRangeAttack), 90, 8, 6 },
		new object[] { "Blue2", typeof(BlueRangeAttack2), 120, 8, 6 },
		new object[] { "Blue3", typeof(BlueRangeAttack3), 150, 10, 8 },
		new object[] { "Red", typeof(RedRangeAttack), 90, 8, 8 },
		new object[] { "Red2", typeof(RedRangeAttack2), 120, 10, 8 },
		new object[] { "Red3", typeof(RedRangeAttack3), 150, 12, 8 },
		new object[] { "Yellow", typeof(YellowRangeAttack), 90, 8, 6 },
		new object[] { "Yellow2", typeof(YellowRangeAttack2), 120, 10, 6 },
		new object[] { "Yellow3", typeof(YellowRangeAttack3), 150, 12, 8 },
		new object[] { "Purple", typeof(PurpleRangeAttack), 130, 10, 8 },
		new object[] { "PurpleRed", typeof(PurpleRedRangeAttack), 130, 10, 8 },
		new object[] { "PurpleBlue", typeof(PurpleBlueRangeAttack), 130, 10, 8 },
		new object[] { "Orange", typeof(OrangeRangeAttack), 130, 10, 8 },
		new object[] { "OrangeYellow", typeof(OrangeYellowRangeAttack), 130, 10, 8 },
		new object[] { "OrangeRed", typeof(OrangeRedRangeAttack), 130, 10, 6 },
		new object[] { "Green", typeof(GreenRangeAttack), 130, 10, 8 },
		new object[] { "GreenYellow", typeof(GreenYellowRangeAttack), 130, 10, 8 },
		new object[] { "GreenBlue", typeof(GreenBlueRangeAttack), 130, 10, 8 },
	};

	/// <summary>
	/// Each prefab: its RangeAttack script, a sprite showing the area (its animation, PlayAnimation,
	/// starts when fired), a trigger circle the size of the area, the sound DrawLine plays on release
	/// and the inactive effect child the script shows.
	/// </summary>
	static void Attacks(DrawLine draw)
	{
		foreach (object[] kind in attackKinds)
		{
			string name = (string)kind[0];
			int radius = (int)kind[2], frames = (int)kind[3], effectFrames = (int)kind[4];
			string[] names = new string[frames + effectFrames];
			for (int i = 0; i < frames; i++) names[i] = name + i;
			for (int i = 0; i < effectFrames; i++) names[frames + i] = name + "Effect" + i;

			UISprite sprite = Sprite(null, "Attack_" + name, 0, 0, name + 0);
			GameObject go = sprite.gameObject;
			sprite.atlas = Atlas(go, names);
			sprite.width = sprite.height = radius * 2;
			PlayAnimation anim = Add<PlayAnimation>(go);
			anim.spriteName = name;
			anim.spriteNum = frames;
			anim.enabled = false;
			UISpriteAnimation frameAnim = Add<UISpriteAnimation>(go);
			frameAnim.namePrefix = name;
			frameAnim.loop = false;
			frameAnim.enabled = false;
			CircleCollider2D area = Add<CircleCollider2D>(go);
			area.radius = radius;
			area.isTrigger = true;
			Add<AudioSource>(go).clip = Clip(name + "FX");

			UISprite effectSprite = Sprite(go, "effect", 0, 0, name + "Effect0");
			effectSprite.atlas = sprite.atlas;
			PlayAnimation effectAnim = Add<PlayAnimation>(effectSprite.gameObject);
			effectAnim.spriteName = name + "Effect";
			effectAnim.spriteNum = effectFrames;
			effectSprite.gameObject.SetActive(false);

			Component script = go.AddComponent((Type)kind[1]);
			script.GetType().GetField("effect").SetValue(script, effectSprite.gameObject);
			typeof(DrawLine).GetField("attackRange_" + name).SetValue(draw, Prefab(go));
		}
	}
}
