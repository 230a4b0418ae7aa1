// Stand-in for the pooling add-on (PoolManager): named pools that reuse despawned copies of a
// prefab, or instantiate one, and send OnSpawned and OnDespawned.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static readonly SpawnPools Pools = new SpawnPools();
}

public class SpawnPools
{
	readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

	public SpawnPool this[string name]
	{
		get
		{
			if (!pools.TryGetValue(name, out SpawnPool pool)) pools[name] = pool = new SpawnPool();
			return pool;
		}
	}

	internal void Clear() { pools.Clear(); }
}

public class SpawnPool
{
	readonly Dictionary<Transform, List<Transform>> despawned = new Dictionary<Transform, List<Transform>>();
	readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		Transform instance = null;
		if (despawned.TryGetValue(prefab, out List<Transform> free))
		{
			free.RemoveAll(t => t == null);
			if (free.Count > 0)
			{
				instance = free[0];
				free.RemoveAt(0);
			}
		}
		if (instance == null)
		{
			instance = (Transform)Engine.Clone(prefab, false);
			prefabOf[instance] = prefab;
		}
		instance.position = position;
		instance.rotation = rotation;
		instance.gameObject.SetActive(true);
		instance.gameObject.SendMessage("OnSpawned");
		return instance;
	}

	public void Despawn(Transform instance)
	{
		instance.gameObject.SendMessage("OnDespawned");
		instance.gameObject.SetActive(false);
		Transform prefab = prefabOf[instance];
		if (!despawned.ContainsKey(prefab)) despawned[prefab] = new List<Transform>();
		despawned[prefab].Add(instance);
	}
}
