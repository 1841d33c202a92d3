/*
 * Schedules and cancels Android local notifications through SimpleAndroidNotifications. Each one
 * shows the app icon, a white colour and the event icon, with its delay given in seconds.
 */
using Assets.SimpleAndroidNotifications;
using System;
using UnityEngine;

public class GameAndroidNotification : GameNotification
{
    public override void setNotification(int id, int remainTime, string title, string message)
    {
        CDebug.logFormat("setNotification id {0}, delay {1}, message {2}", id, remainTime, message);
        NotificationManager.SendWithAppIcon(id, TimeSpan.FromSeconds(remainTime), 
            title, message, Color.white, NotificationIcon.Event);
    }

    public override void cancelNotifications()
    {
        NotificationManager.CancelAll();
    }
}
