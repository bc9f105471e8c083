using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does, with prefs kept in memory, and plays commands.</summary>
public static class Play
{
	/// <summary>A fresh world with the host's scenes, the splash scene loaded.</summary>
	public static void Start(int seed = 1)
	{
		Host.Start(null);
		Random.seed = seed;
	}

	/// <summary>A fresh world, then the named scene loaded as Application.LoadLevel would.</summary>
	public static void Load(string scene, int seed = 1)
	{
		Start(seed);
		Application.LoadLevel(scene);
		Do("frames 2");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>Runs host commands; false once the game has quit.</summary>
	public static bool Do(params string[] commands)
	{
		foreach (string c in commands)
			if (!Host.Execute(c)) return false;
		return true;
	}

	public static GameObject Find(string name) { return Host.Active(name); }

	public static T Get<T>(string name) where T : Component { return Host.Active(name).GetComponent<T>(); }
}
