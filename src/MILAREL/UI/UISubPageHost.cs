/*
 * The sub pages a page (or a sub page) hosts, one per type, and the one currently in screen.
 * A sub page comes from a prefab under Resources, is made under a parent object, is loaded at once
 * and waits out of screen (inactive) until moved in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MILAREL.UI
{
	internal class UISubPageHost
	{
		readonly MonoBehaviour owner;
		readonly Dictionary<Type, UISubPage> subPages = new Dictionary<Type, UISubPage>();
		public UISubPage current;

		public UISubPageHost(MonoBehaviour owner)
		{
			this.owner = owner;
		}

		public void Add<T>(string prefabPath, GameObject parent) where T : UISubPage
		{
			if (subPages.ContainsKey(typeof(T)))
				return;
			GameObject prefab = Resources.Load<GameObject>(prefabPath);
			if (prefab == null)
			{
				Debug.LogError("No sub page prefab at " + prefabPath);
				return;
			}
			GameObject go = UnityEngine.Object.Instantiate(prefab);
			go.name = prefabPath.Substring(prefabPath.LastIndexOf('/') + 1);
			go.transform.SetCenterParent(parent != null ? parent.transform : owner.transform);
			T sub = go.GetComponent<T>();
			if (sub == null)
			{
				Debug.LogError("Sub page prefab " + prefabPath + " has no " + typeof(T).Name);
				UnityEngine.Object.Destroy(go);
				return;
			}
			subPages[typeof(T)] = sub;
			sub.owner = owner;
			sub.CallLoad();
			go.SetActive(false);
		}

		public T Get<T>() where T : UISubPage
		{
			UISubPage sub;
			return subPages.TryGetValue(typeof(T), out sub) ? (T)sub : null;
		}

		/// <summary>Moves the current sub page out (unless it is T) and T in with the options, refreshing it even when it is already in.</summary>
		public void MoveIn<T>(string options) where T : UISubPage
		{
			T sub = Get<T>();
			if (sub == null)
			{
				Debug.LogError("No sub page " + typeof(T).Name + " in " + owner.name);
				return;
			}
			if (current != null && current != sub)
				current.CallMoveOut();
			current = sub;
			sub.CallMoveIn(options);
		}

		public void OpenAll()
		{
			foreach (UISubPage sub in subPages.Values)
				sub.Open();
		}

		/// <summary>Moves the current sub page out and closes every sub page.</summary>
		public void CloseAll()
		{
			if (current != null)
				current.CallMoveOut();
			current = null;
			foreach (UISubPage sub in subPages.Values)
				sub.CallClose();
		}

		/// <summary>Tells the sub page in screen, and the one in screen inside it, that coverPage above the owner closed.</summary>
		public void Resume(UIPage coverPage)
		{
			if (current != null)
				current.CallResume(coverPage);
		}
	}
}
