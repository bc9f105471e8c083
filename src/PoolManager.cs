using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps enemies made from Resources prefabs for reuse: Spawn hands out a despawned instance that
/// still exists, else makes a new one under EnemyFactory's uiRoot; Despawn puts one back.
/// </summary>
public static class PoolManager
{
	static Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

	public static GameObject Spawn(string name)
	{
		List<GameObject> pool;
		if(!pools.TryGetValue(name, out pool))
		{
			pool = new List<GameObject>();
			pools[name] = pool;
		}
		// Instances destroyed by a scene load compare equal to null and are never handed out again.
		pool.RemoveAll(g => g == null);
		foreach(GameObject g in pool)
		{
			if(!g.activeSelf)
			{
				g.SetActive(true);
				return g;
			}
		}
		GameObject obj = NGUITools.AddChild(EnemyFactory.GetInstance.uiRoot, Resources.Load(name) as GameObject);
		obj.AddComponent<PoolObject>().poolName = name;
		pool.Add(obj);
		return obj;
	}

	/// <summary>
	/// Deactivates a pooled instance for reuse; an object the pool did not make is destroyed.
	/// </summary>
	public static void Despawn(GameObject obj)
	{
		if(obj.GetComponent<PoolObject>() == null)
		{
			Object.Destroy(obj);
			return;
		}
		obj.SetActive(false);
	}

	public static void ClearPools()
	{
		foreach(List<GameObject> pool in pools.Values)
		{
			foreach(GameObject g in pool)
			{
				Object.Destroy(g);
			}
		}
		pools.Clear();
	}
}
