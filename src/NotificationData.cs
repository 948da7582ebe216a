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
	public string sAlertTitle { get { return sTitle; } }
	public string sAlertBody { get { return sText; } }
	public string sDay;
	public string sTime;
	// The next sTime on each weekday sDay lists. The table numbers days 1..7 with no 0, so 1 is Monday and 7 is
	// Sunday (% 7 gives DayOfWeek). A daily item keeps only the nearest, else seven daily repeats would coincide.
	public List<DateTime> kTime
	{
		get
		{
			List<DateTime> res = new List<DateTime>();
			DateTime now = DateTime.Now;
			DateTime today = now.Date + TimeSpan.Parse(sTime);
			foreach (string day in sDay.Split('#'))
			{
				DateTime t = today.AddDays((int.Parse(day) % 7 - (int)now.DayOfWeek + 7) % 7);
				res.Add(t > now ? t : t.AddDays(7));
			}
			res.Sort();
			return bLoopDay ? res.GetRange(0, 1) : res;
		}
	}
	public bool bLoopDay { get { return sDay.Split('#').Length == 7; } }
	public bool bLoopWeek { get { return !bLoopDay; } }
}
