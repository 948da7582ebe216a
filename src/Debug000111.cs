/*
 * Each frame copies three inspector toggles into MILARELDebug's static log switches, so changing
 * them in play mode applies at once.
 */
using UnityEngine;



public class Debug000111 : MonoBehaviour
{
	public bool showdebug;
	public bool shownormal;
	public bool showwarning;

	void Update()
	{
		MILARELDebug.m_showLog = showdebug;
		MILARELDebug.m_debugNormalEnable = shownormal;
		MILARELDebug.m_debugWarning = showwarning;
	}
}
