// Stand-in for Unity's iOS local notifications (UnityEngine.iOS): keeps what is scheduled in a list and logs each schedule and clear; nothing is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.iOS
{
	/// <summary>How often a notification repeats (Unity's values; 0 is no repeat).</summary>
	public enum CalendarUnit
	{
		Day = 16,
		Week = 256,
	}

	/// <summary>A notification to fire at fireDate with its alert, repeating by repeatInterval if set.</summary>
	public sealed class LocalNotification
	{
		public DateTime fireDate { get; set; }
		public string alertAction { get; set; }
		public string alertBody { get; set; }
		public CalendarUnit repeatInterval { get; set; }
	}

	/// <summary>The device's notification scheduler as the game calls it.</summary>
	public static class NotificationServices
	{
		static readonly List<LocalNotification> s_Scheduled = new List<LocalNotification>();

		public static void ScheduleLocalNotification(LocalNotification notification)
		{
			s_Scheduled.Add(notification);
			Debug.Log("[NotificationServices] schedule " + notification.fireDate.ToString("ddd yyyy-MM-dd HH:mm") + " repeat " + notification.repeatInterval + ": " + notification.alertAction + " / " + notification.alertBody + " (" + s_Scheduled.Count + " scheduled)");
		}

		/// <summary>Removes the delivered notifications (none are delivered here).</summary>
		public static void ClearLocalNotifications()
		{
			Debug.Log("[NotificationServices] clear delivered");
		}

		public static void CancelAllLocalNotifications()
		{
			Debug.Log("[NotificationServices] cancel all " + s_Scheduled.Count + " scheduled");
			s_Scheduled.Clear();
		}
	}
}
