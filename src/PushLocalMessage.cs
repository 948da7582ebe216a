/*
 * Turns configured push message entries into notification data and then schedules them or clears
 * scheduled notifications, depending on a switch. getPushMsg copies the title, text, time and days
 * of each entry with MsgType 1. AddNotification then passes each item's fire times to AddDay when
 * the item loops daily, and to Add with the item's weekly flag otherwise.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.iOS;

public class PushLocalMessage
{
    public PushLocalMessage()
    {

    }

    /// <summary>
    /// Returns an empty list when no entry has MsgType 1, and returns null after logging if reading
    /// the configured entries throws.
    /// </summary>
    private static List<NotificationData> getPushMsg()
    {
        try
        {
            List<DictSystemPushMessage.Model> lsPushMessage = DictDataManager.Instance.dictSystemPushMessage.getList();
            List<NotificationData> lsRes = new List<NotificationData>();
            foreach (var model in lsPushMessage)
            {
                NotificationData notifData = new NotificationData();
                // Entries of any other type are skipped; for example, of three entries typed 1, 2,
                // 1, two reach the result.
                if (model.MsgType == 1)
                {
                    notifData.type = model.MsgType;
                    notifData.sTitle = model.MsgName;
                    notifData.sText = model.MsgText;
                    notifData.sTime = model.Time;
                    notifData.sDay = model.Days;
                    lsRes.Add(notifData);
                }
            }
            Debug.Log("lsRes Count:" + lsRes.Count);

            return lsRes;

        }
        catch (System.Exception ex)
        {
            Debug.LogError("iOS push message error: " + ex);
            return null;
        }
    }

    public static void AddNotification(bool addNote)
    {
        try
        {
            // When addNote is false, nothing is read from the configuration and only
            // ClearNotifications runs.
            if (addNote)
            {
                List<NotificationData> arrNotifData = getPushMsg();

                foreach (var notifData in arrNotifData)
                {
                    List<DateTime> kTime = notifData.kTime;
                    // Items without a fire-time list are skipped.
                    if (kTime != null)
                    {
                        // The daily flag takes precedence, so an item with bLoopDay set goes to
                        // AddDay whatever bLoopWeek holds.
                        if (notifData.bLoopDay)
                        {
                            for (int i = 0; i < kTime.Count; i++)
                            {
                                AddDay(notifData.sAlertTitle, notifData.sAlertBody, kTime[i], notifData.bLoopDay);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < kTime.Count; i++)
                            {
                                Add(notifData.sAlertTitle, notifData.sAlertBody, kTime[i], notifData.bLoopWeek);
                            }
                        }
                    }
                }

            }
            else
            {
                ClearNotifications();
            }

        }
        catch (Exception ex)
        {
            Debug.Log("Error: " + ex);
        }
    }

    public static void ClearNotifications()
    {
        NotificationServices.ClearLocalNotifications();
        NotificationServices.CancelAllLocalNotifications();
    }

    private static void Add(string alterAction, string alterBody, DateTime fireDate, bool loop_week)
    {
        LocalNotification localNotification = new LocalNotification { fireDate = fireDate, alertAction = alterAction, alertBody = alterBody };
        if (loop_week)
            localNotification.repeatInterval = CalendarUnit.Week;
        NotificationServices.ScheduleLocalNotification(localNotification);
    } 
     
    private static void AddDay(string alterAction, string alterBody, DateTime fireDate, bool loop_Day)
    {
        LocalNotification localNotification = new LocalNotification { fireDate = fireDate, alertAction = alterAction, alertBody = alterBody };
        if (loop_Day)
            localNotification.repeatInterval = CalendarUnit.Day;
        NotificationServices.ScheduleLocalNotification(localNotification);
    }
}
