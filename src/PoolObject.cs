using UnityEngine;

/// <summary>
/// Put by PoolManager on each instance it makes; names the pool the instance returns to.
/// </summary>
public class PoolObject : MonoBehaviour
{
	public string poolName;
}
