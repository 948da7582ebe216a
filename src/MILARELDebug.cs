/*
 * The game's switchable log: normal lines (and the guide's) show while m_showLog and
 * m_debugNormalEnable are on, warnings while m_showLog and m_debugWarning are on; errors always.
 * Debug000111 sets the switches from the inspector.
 */
using UnityEngine;

public static class MILARELDebug
{
	public static bool m_showLog = true;
	public static bool m_debugNormalEnable = true;
	public static bool m_debugWarning = true;

	public static void Log(string message)
	{
		if (m_showLog && m_debugNormalEnable)
			Debug.Log(message);
	}

	public static void LogGuideExe(string message)
	{
		Log("[Guide] " + message);
	}

	public static void LogWarning(string message)
	{
		if (m_showLog && m_debugWarning)
			Debug.LogWarning(message);
	}

	public static void Error(string message)
	{
		Debug.LogError(message);
	}
}
