/*
 * A part of a page shown one at a time in the page's sub page area (MainPage's tabs, the hero
 * page's panels). Its owner (the hosting page or sub page) loads it once (DoLoad), opens and closes
 * it with itself (DoOpen, DoClose), moves it in and out of screen (DoMoveInScreen with the options
 * it was moved in with, DoMoveOutScreen) and, while it is in screen, tells it when a page above
 * closed (DoResume). A sub page can host sub pages of its own.
 */
using UnityEngine;

namespace MILAREL.UI
{
	public class UISubPage : MonoBehaviour
	{
		/// <summary>The page or sub page hosting this one.</summary>
		[System.NonSerialized]
		public MonoBehaviour owner;
		public bool InScreen;

		readonly UIPageOptions options = new UIPageOptions();
		UISubPageHost subHost;

		UISubPageHost SubHost
		{
			get { return subHost ?? (subHost = new UISubPageHost(this)); }
		}

		public UISubPage CurSubPage
		{
			get { return subHost != null ? subHost.current : null; }
		}

		/// <summary>Sub pages move without animation here, so never true.</summary>
		public bool IsAniming
		{
			get { return false; }
		}

		protected virtual void DoLoad() { }
		protected virtual void DoOpen() { }
		protected virtual void DoClose() { }
		/// <summary>coverPage, opened above this sub page's page, has just closed.</summary>
		protected virtual void DoResume(UIPage coverPage) { }
		public virtual void DoMoveInScreen() { }
		public virtual void DoMoveOutScreen() { }

		public string GetOptionValue(string key) { return options.Get(key); }
		public long GetLongOptionValue(string key) { return options.GetLong(key); }

		/// <summary>Opens this sub page and the ones it hosts; the owner does it when it opens, or the page after adding a sub page while open.</summary>
		public void Open()
		{
			if (subHost != null)
				subHost.OpenAll();
			DoOpen();
		}

		public void AddSubChild<T>(string prefabPath, GameObject parent) where T : UISubPage
		{
			SubHost.Add<T>(prefabPath, parent);
		}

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

		internal void CallMoveIn(string moveOptions)
		{
			options.Parse(moveOptions);
			InScreen = true;
			gameObject.SetActive(true);
			DoMoveInScreen();
		}

		internal void CallMoveOut()
		{
			InScreen = false;
			DoMoveOutScreen();
			gameObject.SetActive(false);
		}

		internal void CallClose()
		{
			DoClose();
			if (subHost != null)
				subHost.CloseAll();
		}

		internal void CallResume(UIPage coverPage)
		{
			DoResume(coverPage);
			if (subHost != null)
				subHost.Resume(coverPage);
		}
	}
}
