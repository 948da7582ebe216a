/*
 * NGUITools' object helpers for UGUI: getting a component whether or not it is there yet, and
 * making a UI object from its prefab.
 */
using UnityEngine;

public static partial class UGUITools
{
	/// <summary>The T on go, added first when go has none.</summary>
	public static T AddMissingComponent<T>(this GameObject go) where T : Component
	{
		T component = go.GetComponent<T>();
		return component != null ? component : go.AddComponent<T>();
	}

	/// <summary>An object made from the prefab at prefabPath, named like it, under parent (or a root when null).</summary>
	public static GameObject LoadUIObject(string prefabPath, Transform parent)
	{
		GameObject prefab = Resources.Load<GameObject>(prefabPath);
		if (prefab == null)
		{
			Debug.LogError("No prefab " + prefabPath);
			return null;
		}
		GameObject go = Object.Instantiate(prefab);
		go.name = prefab.name;
		if (parent != null)
			go.transform.SetCenterParent(parent);
		return go;
	}
}
