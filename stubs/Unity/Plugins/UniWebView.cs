// Stand-in for the UniWebView plug-in (UniWebView, UniWebViewEdgeInsets, UniWebViewOrientation): it never reaches the
// network; it logs the URL it is asked to load and show, and reports the load as complete on the next frame.
using UnityEngine;

public enum UniWebViewOrientation { Portrait, LandScape }

/// <summary>Distances of the web view from the screen edges, in points.</summary>
public struct UniWebViewEdgeInsets
{
	public int top;
	public int left;
	public int bottom;
	public int right;

	public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight)
	{
		top = aTop;
		left = aLeft;
		bottom = aBottom;
		right = aRight;
	}

	public override string ToString()
	{
		return "[EdgeInsets] top: " + top + ", left: " + left + ", bottom: " + bottom + ", right: " + right;
	}
}

public class UniWebView : MonoBehaviour
{
	public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
	public delegate UniWebViewEdgeInsets InsetsForScreenOreitationDelegate(UniWebView webView, UniWebViewOrientation orientation);

	/// <summary>Raised when a Load finishes; the stand-in always reports success.</summary>
	public event LoadCompleteDelegate OnLoadComplete;
	/// <summary>Asked for the insets when the view is shown.</summary>
	public event InsetsForScreenOreitationDelegate InsetsForScreenOreitation;

	public string url;
	public bool toolBarShow;

	private bool loading;
	private bool shown;

	/// <summary>Starts loading url; OnLoadComplete follows on the next frame.</summary>
	public void Load()
	{
		Load(url);
	}

	public void Load(string aUrl)
	{
		url = aUrl;
		loading = true;
		Debug.Log("[UniWebView] load " + url);
	}

	public void Show()
	{
		shown = true;
		string insets = string.Empty;
		if (InsetsForScreenOreitation != null)
		{
			UniWebViewOrientation orientation = Screen.width <= Screen.height ? UniWebViewOrientation.Portrait : UniWebViewOrientation.LandScape;
			insets = " " + InsetsForScreenOreitation(this, orientation);
		}
		Debug.Log("[UniWebView] show " + url + (toolBarShow ? " (toolbar)" : string.Empty) + insets);
	}

	public void Hide()
	{
		if (shown)
			Debug.Log("[UniWebView] hide " + url);
		shown = false;
	}

	/// <summary>Stops a pending load; no OnLoadComplete follows.</summary>
	public void Stop()
	{
		loading = false;
	}

	public void CleanCache()
	{
	}

	void Update()
	{
		if (!loading)
			return;
		loading = false;
		if (OnLoadComplete != null)
			OnLoadComplete(this, true, null);
	}

	void OnDestroy()
	{
		Hide();
	}
}
