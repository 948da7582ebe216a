/*
 * One local push message as PushLocalMessage fills it: title and body, the times it fires and
 * whether it repeats daily or weekly.
 */
using System;
using System.Collections.Generic;

public class NotificationData
{
	public int type;
	public string sTitle;
	public string sText;
	public string sAlertTitle;
	public string sAlertBody;
	public string sDay;
	public string sTime;
	public List<DateTime> kTime;
	public bool bLoopDay;
	public bool bLoopWeek;
}
