/*
 * Schedules local reminder notifications when the app goes to the background or quits, and cancels
 * all of them when it starts or returns to the foreground. Awake builds the platform notifier
 * through GameNotification.create, which yields null off Android, so every scheduler checks
 * m_notification first and does nothing there. setNotifications runs each reminder builder in
 * turn. Each builder checks the push-alarm config, works out a delay in seconds from game state,
 * tables or stored dates, and schedules under its own fixed id with title and message strings
 * looked up in TableManager.
 */
using Assets.SimpleAndroidNotifications;
using System;
using UnityEngine;

public class GameNotificationManager : SingletonMonoBehaviour<GameNotificationManager> {

    private GameNotification m_notification;

    /// <summary>
    /// Each reminder kind has its own id, so the kinds are scheduled as separate notifications.
    /// </summary>
    private int m_attendanceId = 1;
    private int m_hookChargeId = 2;
    private int m_waterTankId = 3;
    private int m_rankingRewardId = 4;
    private int m_todayGiftId = 5;
    private int m_monsterMapBoostId = 6;

    /// <summary>
    /// Debug test reminders use ids 100, 101 and 102, which stay clear of the reminder ids 1 to 6.
    /// </summary>
    private int m_testId = 100;

    void Awake()
    {
        // Cancelling at startup clears reminders scheduled by the previous session, so they don't
        // fire while the game is running.
        initialize();
    }

    public void initialize()
    {
        createNotification();
        // This must follow createNotification, because cancelNotifications needs m_notification to
        // be set.
        cancelNotifications();
    }

    void createNotification()
    {
        m_notification = GameNotification.create();
    }

    protected void OnApplicationQuit()
    {
        setNotifications();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // True means the app is going to the background, so reminders are scheduled; false means
        // it is resuming, so all pending reminders are cleared.
        if (pauseStatus == true)
        {
            setNotifications();
        }
        else
        {
            cancelNotifications();
        }
    }

    void setAttendanceNotification()
    {
        if (null == m_notification)
            return;

        // When the player has turned push alarms off, no reminder is scheduled.
        if (false == SingletonMonoBehaviour<ConfigManager>.Instance.EnablePushAlram)
        {
            CDebug.log("setAttendanceNotification disable alarm");
            return;
        }

        // The attendance reminder always fires 86400 seconds, or 24 hours, after the app is left.
        var remainTime = 86400;

        CDebug.logFormat("setDailyAttendanceNotification remainTime {0}", remainTime);

        var title = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("name_dailycheckpush");
        var message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("push_text_03");

        m_notification.setNotification(m_attendanceId, remainTime, title, message);
    }

    void setTodayGiftReserve()
    {
        if (null == m_notification)
            return;

        if (false == SingletonMonoBehaviour<ConfigManager>.Instance.EnablePushAlram)
        {
            CDebug.log("setAttendanceNotification disable alarm");
            return;
        }

        var todayGift = VirtualTodayGiftDB.get();
        if (false == todayGift.isReserved)
            return;

        // Example: reserved at 09:00, expires at 09:00 the next day; at 21:00 today remainTime is
        // 43200. An expired reservation gets no reminder.
        var expireReserveDateTime = (DateTime.Parse(todayGift.reserveDate)).AddHours(24.0);
        var ts = expireReserveDateTime - DateTime.Now;
        // A reservation that has already expired gives zero or a negative span and is skipped.
        if (0 >= ts.TotalSeconds)
            return;

        // The cast truncates, so 43200.7 seconds becomes 43200.
        var remainTime = (int)ts.TotalSeconds;
        CDebug.logFormat("setTodayGiftReserve remainTime {0}, expireReserveDateTime {1}", remainTime, expireReserveDateTime.ToString());
        
        var title = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("today_gift_daily_bonus");
        var message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("today_gift_reserve_notification");

        m_notification.setNotification(m_todayGiftId, remainTime, title, message);
    }

    void setHookChargeNotification()
    {
        if (null == m_notification)
            return;

        if (false == SingletonMonoBehaviour<ConfigManager>.Instance.EnablePushAlram)
        {
            CDebug.log("setHookChargeNotification disable alarm");
            return;
        }

        // Missing hooks are the maximum minus the current count. For example, MaxHook 10 and Hook
        // 7 give 3; zero or less means the hooks are full and nothing is scheduled.
        var chargeHookCount = (int)(SingletonMonoBehaviour<AppController>.Instance.MaxHook - SingletonMonoBehaviour<AppController>.Instance.Hook);
        if (0 >= chargeHookCount)
            return;
        

        var chargeTime = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("hook_charge_time");

        // The table value is used as seconds per hook. For example, 3 hooks × 600 s = 1800 s, plus
        // the 900 s margin, gives a push after 2700 s.
        int totalChargeTime = chargeHookCount * chargeTime;
        const int possibleTimeSecond = (int)(60 * 15);                  // 여유 15분
        int pushRemainSecond = totalChargeTime + possibleTimeSecond;

        CDebug.logFormat("setHookChargeNotification hook push, hook count {0}, chargeTime {1}, totalChargeTime {2}, pushRemainTime {3}", SingletonMonoBehaviour<AppController>.Instance.Hook, chargeTime, totalChargeTime, pushRemainSecond);

        var title = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("name_hookchargedpush");
        var message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("push_text_04");

        m_notification.setNotification(m_hookChargeId, pushRemainSecond, title, message);
    }

    void setWaterTankNotification()
    {
        if (null == m_notification)
            return;

        if (false == SingletonMonoBehaviour<ConfigManager>.Instance.EnablePushAlram)
        {
            CDebug.log("setWaterTankNotification disable alarm");
            return;
        }

        var dao = new VirtualUserWaterTanksDAO();
        // The query returns the earliest end time among the user's water tanks as text; an empty
        // result means there is nothing to remind about.
        var closestEndAt = dao.readMinimumMaxDateByWaterTank((int)SingletonMonoBehaviour<AppController>.Instance.UIdx);
        if (string.IsNullOrEmpty(closestEndAt))
            return;

        // The stored end time is parsed as local time and compared with DateTime.Now; a time
        // already passed gives a non-positive span and is skipped.
        var ts = DateTime.Parse(closestEndAt) - DateTime.Now;
        if (0 >= ts.TotalSeconds)
            return;

        var remainTime = (int)ts.TotalSeconds;
        CDebug.logFormat("setWaterTankNotification remainTime {0}", remainTime);

        var title = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("name_grownfishpush");
        var message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("push_text_05");

        m_notification.setNotification(m_waterTankId, remainTime, title, message);
    }

    void setRankingRewardNotification()
    {
        return;
    }

    void setMonsterMapBoostNotification()
    {
        if (null == m_notification)
            return;

        if (false == SingletonMonoBehaviour<ConfigManager>.Instance.EnablePushAlram)
        {
            CDebug.log("setMonsterMapBoostNotification disable alarm");
            return;
        }

        // Table entry 101 supplies the entrance level and the daily boost time; if the entry is
        // missing, no reminder is set.
        var table = SingletonMonoBehaviour<TableManager>.Instance.GetEventMap(101);
        if (null == table)
            return;

        // Players below the entrance level get no boost reminder.
        if (SingletonMonoBehaviour<AppController>.Instance.Level < table.EntranceLevel)
            return;

        var now = DateTime.Now;
        var today = DateTime.Today;

        var hour = table.Boost_event_hour;
        var min = table.Boost_event_minute;
        
        var eventDate = new DateTime(today.Year, today.Month, today.Day,
            hour, min, 0);

        // Once today's boost time has passed, the next day's is used. For example, with the boost
        // at 12:00 and the time now 13:30, the target becomes 12:00 tomorrow and remainTime is
        // 81000.
        if (now > eventDate)
            eventDate = eventDate.AddDays(1);

        var ts = eventDate - now;

        var remainTime = (int)ts.TotalSeconds;
        
        // Boosts less than a minute away are skipped. At 11:59:30 with the boost at 12:00,
        // remainTime is 30 and nothing is scheduled.
        if (remainTime < 60)
            return;

        CDebug.logFormat("setMonsterMapBoostNotification remainTime {0}, eventDate {1}", remainTime, eventDate.ToString());

        var title = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("monster_map_boost_event_push_title");
        var message = SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("monster_map_boost_event_push_msg");

         m_notification.setNotification(m_monsterMapBoostId, remainTime, title, message);
    }

    void setTestNotification()
    {
        if (null == m_notification)
            return;
        
        // Test pushes at 60, 70 and 80 seconds are sent only when AppSettings reports a debug
        // build.
        if (AppSettings.Instance.IsDebug)
        {
            m_notification.setNotification(m_testId, 60, SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("name_dailycheckpush"), "test dailycheck");
            m_notification.setNotification(m_testId + 1, 70, SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("name_grownfishpush"), "test grownfish");
            m_notification.setNotification(m_testId + 2, 80, SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("name_hookchargedpush"), "test hookcharge");
        }
    }

    void setNotifications()
    {
        // Each builder does its own null and config checks, so one skipped reminder doesn't stop
        // the ones after it.
        setAttendanceNotification();
        setTodayGiftReserve();
        setHookChargeNotification();
        setWaterTankNotification();
        setRankingRewardNotification();
        setMonsterMapBoostNotification();
    }

    void cancelNotifications()
    {
        // Off Android, m_notification is null, so this does nothing.
        if (null == m_notification)
            return;

        m_notification.cancelNotifications();
    }
}
