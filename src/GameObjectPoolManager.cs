/*
 * Pools of effect objects by Resources prefab path: GetGameObjectDirect hands out a copy (reused
 * when one was given back), Unspawn gives it back, at once or after the effect's time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameObjectPoolManager
{
	static GameObjectPoolManager instance;

	public static GameObjectPoolManager Instance
	{
		get { return instance ?? (instance = new GameObjectPoolManager()); }
	}

	readonly Dictionary<string, GameObjectPool> pools = new Dictionary<string, GameObjectPool>();
	readonly Dictionary<GameObject, GameObjectPool> owners = new Dictionary<GameObject, GameObjectPool>();

	public GameObject GetGameObjectDirect(string prefabPath)
	{
		GameObjectPool pool;
		if (!pools.TryGetValue(prefabPath, out pool))
		{
			GameObject prefab = Resources.Load<GameObject>(prefabPath);
			if (prefab == null)
			{
				Debug.LogError("No prefab " + prefabPath);
				return null;
			}
			pools[prefabPath] = pool = new GameObjectPool(prefab, 4, prefab.GetInstanceID());
		}
		GameObject go = pool.Spawn();
		owners[go] = pool;
		return go;
	}

	public void Unspawn(GameObject go)
	{
		GameObjectPool pool;
		if (go == null)
			return;
		if (owners.TryGetValue(go, out pool))
			pool.Unspawn(go);
		else
			Object.Destroy(go);
	}

	public void Unspawn(GameObject go, float delay)
	{
		RunCoroutine.Run(UnspawnLater(go, delay));
	}

	IEnumerator UnspawnLater(GameObject go, float delay)
	{
		yield return new WaitForSeconds(delay);
		Unspawn(go);
	}

	/// <summary>Forgets the pools; the copies go with their parents.</summary>
	public void Release()
	{
		pools.Clear();
		owners.Clear();
	}
}
