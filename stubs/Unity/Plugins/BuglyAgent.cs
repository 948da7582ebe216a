// Stand-in for the Tencent Bugly Unity SDK (BuglyAgent): logs the calls; nothing is reported anywhere.
using UnityEngine;

public static class BuglyAgent
{
	public static void ConfigDebugMode(bool enable)
	{
		Debug.Log("[Bugly] debug mode " + (enable ? "on" : "off"));
	}

	public static void InitWithAppId(string appId)
	{
		Debug.Log("[Bugly] init with app id " + appId);
	}

	public static void EnableExceptionHandler()
	{
		Debug.Log("[Bugly] exception handler enabled");
	}
}
