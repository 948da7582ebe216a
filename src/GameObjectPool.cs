/*
 * Copies of one template object for reuse: Spawn gives back a hidden copy (or makes one) turned
 * on, Unspawn turns a copy off and keeps it for the next Spawn. Callers parent the copies.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameObjectPool
{
	readonly GameObject template;
	readonly Stack<GameObject> idle;

	/// <summary>capacity is how many copies are expected; poolId names the pool (the template's instance id).</summary>
	public GameObjectPool(GameObject template, int capacity, int poolId)
	{
		this.template = template;
		idle = new Stack<GameObject>(capacity);
	}

	public GameObject Spawn()
	{
		GameObject go = null;
		while (idle.Count > 0 && go == null)
			go = idle.Pop();
		if (go == null)
			go = Object.Instantiate(template);
		go.SetActive(true);
		return go;
	}

	public void Unspawn(GameObject go)
	{
		go.SetActive(false);
		idle.Push(go);
	}
}
