/*
 * Base of every page. UIPageManager makes a page from its prefab and drives it: DoLoad once, then
 * DoOpen on each open (after its sub pages opened), DoReopen when opened again while still in the
 * stack, DoOnCoverPageRemove when the page above it closes, DoClose on close and DoDestroy when the
 * manager is released. Options are the "key=value&key=value" string given to OpenPage; a closed
 * page keeps them, so the page below can read what it chose.
 */
using UnityEngine;

namespace MILAREL.UI
{
	public class UIPage : MonoBehaviour
	{
		readonly UIPageOptions options = new UIPageOptions();
		UISubPageHost subHost;

		UISubPageHost SubHost
		{
			get { return subHost ?? (subHost = new UISubPageHost(this)); }
		}

		/// <summary>The sub page in screen, or null.</summary>
		public UISubPage CurSubPage
		{
			get { return subHost != null ? subHost.current : null; }
		}

		/// <summary>Pages open and close without animation here, so never true.</summary>
		public bool IsAniming
		{
			get { return false; }
		}

		public virtual void DoLoad() { }
		protected virtual void DoOpen() { }
		protected virtual void DoReopen() { }
		protected virtual void DoClose() { }
		protected virtual void DoDestroy() { }
		/// <summary>coverPage, opened above this page, has just closed and this page is on top again.</summary>
		protected virtual void DoOnCoverPageRemove(UIPage coverPage) { }

		public string GetOptionValue(string key) { return options.Get(key); }
		public int GetIntOptionValue(string key) { return options.GetInt(key); }
		public long GetLongOptionValue(string key) { return options.GetLong(key); }
		public bool GetBoolOptionValue(string key, bool defaultValue) { return options.GetBool(key, defaultValue); }
		public void SetOptionValue(string key, string value) { options.Set(key, value); }

		public void Close()
		{
			UIPageManager.Instance.ClosePage(this);
		}

		/// <summary>Makes sub page T from the prefab at prefabPath under parent and loads it; it stays out of screen until MoveInSubPage.</summary>
		public void AddSubChild<T>(string prefabPath, GameObject parent) where T : UISubPage
		{
			SubHost.Add<T>(prefabPath, parent);
		}

		/// <summary>Shows sub page T with options, moving the current one out. Moves are immediate here, with or without animation asked.</summary>
		public void MoveInSubPage<T>(bool immediately, string options) where T : UISubPage
		{
			SubHost.MoveIn<T>(options);
		}

		public T GetSubPageByKay<T>() where T : UISubPage
		{
			return SubHost.Get<T>();
		}

		internal void CallLoad()
		{
			DoLoad();
		}

		internal void CallOpen(string pageOptions)
		{
			options.Parse(pageOptions);
			gameObject.SetActive(true);
			if (subHost != null)
				subHost.OpenAll();
			DoOpen();
		}

		internal void CallReopen(string pageOptions)
		{
			options.Parse(pageOptions);
			DoReopen();
		}

		internal void CallClose()
		{
			DoClose();
			if (subHost != null)
				subHost.CloseAll();
			gameObject.SetActive(false);
		}

		internal void CallCoverPageRemove(UIPage coverPage)
		{
			DoOnCoverPageRemove(coverPage);
			if (subHost != null)
				subHost.Resume(coverPage);
		}

		internal void CallDestroy()
		{
			DoDestroy();
			Destroy(gameObject);
		}
	}
}
