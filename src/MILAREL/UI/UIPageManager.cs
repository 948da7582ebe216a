/*
 * The page stack. OpenPage makes the page named pageName from the prefab "ui/pages/" + pageName
 * the first time (DoLoad), keeps it afterwards, puts it on top of the stack and opens it with the
 * options; a page already in the stack comes to the top and is reopened with the new options.
 * Closing the top page tells the page below (DoOnCoverPageRemove). Pages live under the manager's
 * object, named by their page name. Release (on a stage change) closes and destroys them all.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MILAREL.UI
{
	public class UIPageManager : MonoBehaviour
	{
		const string PagePath = "ui/pages/";

		static UIPageManager instance;

		public static UIPageManager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("UIPageManager");
					go.AddComponent<Canvas>();
					instance = go.AddComponent<UIPageManager>();
				}
				return instance;
			}
		}

		/// <summary>Open pages, bottom first.</summary>
		readonly List<UIPage> stack = new List<UIPage>();
		/// <summary>Every page made so far, open or closed, by name.</summary>
		readonly Dictionary<string, UIPage> pages = new Dictionary<string, UIPage>();

		public UIPage CurPage
		{
			get { return stack.Count > 0 ? stack[stack.Count - 1] : null; }
		}

		/// <summary>position is where the page would grow from in an opening animation; pages open without one here.</summary>
		public UIPage OpenPage(string pageName, string options, Vector3 position)
		{
			return OpenPage(pageName, options);
		}

		public UIPage OpenPage(string pageName, string options)
		{
			UIPage page;
			if (!pages.TryGetValue(pageName, out page) || page == null)
			{
				page = LoadPage(pageName);
				if (page == null)
					return null;
			}
			if (stack.Contains(page))
			{
				stack.Remove(page);
				stack.Add(page);
				page.CallReopen(options);
			}
			else
			{
				stack.Add(page);
				page.CallOpen(options);
			}
			return page;
		}

		UIPage LoadPage(string pageName)
		{
			GameObject prefab = Resources.Load<GameObject>(PagePath + pageName);
			if (prefab == null)
			{
				Debug.LogError("No page prefab " + PagePath + pageName);
				return null;
			}
			GameObject go = Instantiate(prefab);
			go.name = pageName;
			go.transform.SetCenterParent(transform);
			UIPage page = go.GetComponent<UIPage>();
			if (page == null)
			{
				Debug.LogError("Page prefab " + pageName + " has no UIPage");
				Destroy(go);
				return null;
			}
			pages[pageName] = page;
			page.CallLoad();
			return page;
		}

		public T GetPage<T>() where T : UIPage
		{
			for (int i = stack.Count - 1; i >= 0; i--)
				if (stack[i] is T)
					return (T)stack[i];
			return null;
		}

		/// <summary>The open page named pageName, or null.</summary>
		public UIPage GetPage(string pageName)
		{
			for (int i = stack.Count - 1; i >= 0; i--)
				if (stack[i].name == pageName)
					return stack[i];
			return null;
		}

		public void ClosePage(UIPage page)
		{
			int index = stack.IndexOf(page);
			if (index < 0)
				return;
			stack.RemoveAt(index);
			page.CallClose();
			if (index == stack.Count && stack.Count > 0)
				CurPage.CallCoverPageRemove(page);
		}

		/// <summary>Closes every open page; nothing is left to tell.</summary>
		public void CloseAllPage()
		{
			while (stack.Count > 0)
			{
				UIPage page = CurPage;
				stack.RemoveAt(stack.Count - 1);
				page.CallClose();
			}
		}

		/// <summary>Closes every page above the bottom one, which then hears that the page right above it closed.</summary>
		public void ClosePagesRetainBottom()
		{
			UIPage cover = null;
			while (stack.Count > 1)
			{
				cover = CurPage;
				stack.RemoveAt(stack.Count - 1);
				cover.CallClose();
			}
			if (cover != null)
				CurPage.CallCoverPageRemove(cover);
		}

		public static void Release()
		{
			if (instance == null)
				return;
			instance.CloseAllPage();
			foreach (UIPage page in instance.pages.Values)
				if (page != null)
					page.CallDestroy();
			instance.pages.Clear();
			Destroy(instance.gameObject);
			instance = null;
		}
	}
}
