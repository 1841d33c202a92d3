/*
 * Checks the local reminders that are scheduled when the app is paused or quit. The constructor
 * reserves today's gift now and leaves the hooks three below the maximum, so both reminders have
 * something to schedule. A pause broadcast fills NotificationManager.scheduled, and a resume
 * empties it.
 */
using System;
using System.Linq;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

public class NotificationTests : GameTest
{
    readonly AppController m_app;

    public NotificationTests()
    {
        m_app = StartGame();
        VirtualTodayGiftDB gift = VirtualTodayGiftDB.get();
        gift.isReserved = true;
        gift.reserveDate = DateTime.Now.ToString();
        // Three hooks are missing, so the hook reminder waits for three charge periods.
        m_app.Hook = m_app.MaxHook - 3;
    }

    [Fact]
    public void PausingSchedulesTheRemindersAndResumingCancelsThem()
    {
        PlayerLoop.Broadcast("OnApplicationPause", true);

        NotificationManager.Scheduled todayGift = NotificationManager.scheduled.Single(n => n.Id == 5);
        Assert.Equal("Your reserved gift is ready.", todayGift.Message);
        // The gift was reserved just now, so its reminder falls 24 hours ahead, less the time the
        // test has already taken.
        Assert.InRange((todayGift.ShowAt - DateTime.Now).TotalHours, 23.9, 24.0);
        int chargeTime = TableManager.Instance.GetGlobalInt("hook_charge_time");
        NotificationManager.Scheduled hook = NotificationManager.scheduled.Single(n => n.Id == 2);
        // The expected delay is 3 × hook_charge_time plus 900 seconds; a charge time of 600 would
        // give 2700. The one-second window absorbs the time elapsed during the test.
        Assert.InRange((hook.ShowAt - DateTime.Now).TotalSeconds, 3 * chargeTime + 899, 3 * chargeTime + 900);

        PlayerLoop.Broadcast("OnApplicationPause", false);

        Assert.Empty(NotificationManager.scheduled);
    }

    [Fact]
    public void WithPushAlarmsOffNothingIsScheduled()
    {
        // With push alarms off, quitting schedules nothing, even though the gift and the hooks
        // would otherwise qualify.
        ConfigManager.Instance.EnablePushAlram = false;

        PlayerLoop.Broadcast("OnApplicationQuit");

        Assert.Empty(NotificationManager.scheduled);
    }
}
