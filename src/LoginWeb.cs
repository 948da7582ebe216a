/*
 * Shows a login page in a UniWebView placed on a shared GameObject named WebView, and tears it
 * down again. Show finds or creates that object, adds the web view, hooks the load and inset
 * callbacks and starts loading. The page appears only after a successful load. OnCloseWeb, which
 * also runs on any pause change, stops the view and destroys both the WebView object and this
 * panel.
 */
using System;
using MILAREL.UI;
using MILAREL;
using UnityEngine;

public class LoginWeb : UIPart
{
	public UniWebView webView;
	private GameObject webViewGameObject;

	private GameObject obj;
	private string url;

	public int top = 20;
	public int down = 20;
	public int left = 20;
	public int right = 20;

	void Awake()
	{
		obj = gameObject;
	}

	void OnEnable()
	{

	}

	/// <summary>
	/// Runs for both pausing and resuming, so the page and the panel are already gone when the app
	/// comes back.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		OnCloseWeb();
	}

	public void OnCloseWeb()
	{
		if (webView!=null)
		{
			webView.Stop();
			webView.CleanCache();
		}
	
		if(webViewGameObject!=null)
		{
			UnityEngine.Object.Destroy(webViewGameObject);
		}
		if(obj!=null)
		{
			obj.SetActive(false);
			UnityEngine.Object.Destroy(obj);
		}
	}

	void OnLoadComplete(UniWebView webView, bool success, string errorMessage) 
	{
		if (success) 
		{
			webView.Show();
		} else
		{
			Debug.Log("Something wrong in webview loading: " + errorMessage);
		}
	}

	/// <summary>
	/// In portrait the fields go in as top, left, down, right; otherwise the first two and the last
	/// two swap places. For example, top 10 and left 30 give a first value of 30 and a second of
	/// 10.
	/// </summary>
	UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation) {
		int top2 = this.top;
		int down2 = this.down;
		int left2 = this.left;
		int right2 = this.right;
		if (orientation == UniWebViewOrientation.Portrait ) {
			return new UniWebViewEdgeInsets(top2,left2,down2,right2 );
		} else 
		{
			return new UniWebViewEdgeInsets(left2,top2,right2,down2 );
		}
	}

	internal void Show(string _url)
	{
		webViewGameObject = GameObject.Find("WebView");
		if (webViewGameObject == null)
		{
			webViewGameObject = new GameObject("WebView");
		}

		// Adds a new component on every call, even when the WebView object was found already.
		webView = webViewGameObject.AddComponent<UniWebView>();
		webView.OnLoadComplete += OnLoadComplete;
		webView.InsetsForScreenOreitation += InsetsForScreenOreitation;
		webView.toolBarShow = true;
		webView.url = _url;
		webView.Load();
	}
}
