// Stand-in for the Simple Android Notifications plug-in (an Android device service that can't be had
// here): a notification is kept in a list, with when it would show, and logged; CancelAll empties
// the list. src/Assets/SimpleAndroidNotifications/NotificationParams.cs is the plug-in's own file.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Bell,
        Event,
    }

    public static class NotificationManager
    {
        public class Scheduled
        {
            public int Id;
            public DateTime ShowAt;
            public string Title;
            public string Message;
        }

        static readonly List<Scheduled> s_scheduled = new List<Scheduled>();

        public static IReadOnlyList<Scheduled> scheduled => s_scheduled;

        // One notification an id: a new one replaces the one of the same id.
        public static int SendWithAppIcon(int id, TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell)
        {
            s_scheduled.RemoveAll(n => n.Id == id);
            s_scheduled.Add(new Scheduled { Id = id, ShowAt = DateTime.Now + delay, Title = title, Message = message });
            Debug.Log("Notification " + id + " at " + (DateTime.Now + delay) + ": " + title + " - " + message);
            return id;
        }

        public static void CancelAll()
        {
            if (s_scheduled.Count > 0)
                Debug.Log("Notifications cancelled: " + s_scheduled.Count);
            s_scheduled.Clear();
        }
    }
}
