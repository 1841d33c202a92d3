/*
 * Tests the lobby widgets one at a time, each built by Widget the way the lobby scene holds it.
 * The constructor calls StartGame before every test, so AppController, the tables and the virtual
 * records start from a fresh first-login state. Each test calls the widget's public handlers
 * directly. It then reads the outcome from child objects found by name, from AppController, or
 * from the topmost popup that Top returns. Where a widget keeps a private list, the test swaps in
 * its own objects by reflection before running a frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LobbyWidgetTests : GameTest
{
    public LobbyWidgetTests()
    {
        StartGame();
    }

    /// <summary>
    /// A lobby widget as the lobby scene holds it: its fields wired, then woken.
    /// </summary>
    static T Widget<T>(GameObject parent = null) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        // The object stays inactive while the component is added and filled, so its wake-up
        // callbacks run only after SetActive(true), with the fields already set. On an active
        // object, AddComponent would wake the widget while its fields were still empty.
        go.SetActive(false);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        T widget = go.AddComponent<T>();
        Resources.FillBlanks(widget);
        go.SetActive(true);
        return widget;
    }

    [Fact]
    public void TheEventMapButtonIsLockedBelowItsLevel()
    {
        // Level 0 is below map 101's unlock level, so the click shows the lock and the level label
        // instead of opening any message box.
        AppController.Instance.Level = 0;
        UIWorldEventMap map = Widget<UIWorldEventMap>();

        map.initialize();
        map.onClick();

        Assert.True(map.transform.Find("m_lock").gameObject.activeSelf);
        Assert.Equal("Lv.1", Text(map, "m_lockLevel"));
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<UIMessageBoxController>());
    }

    [Fact]
    public void AClosedEventMapOpensForItsFeeAndIsEntered()
    {
        // At the starting level map 101 is unlocked but closed, so the first click asks for the
        // opening fee.
        UIWorldEventMap map = Widget<UIWorldEventMap>();
        map.initialize();

        map.onClick();
        Assert.Equal("Material Bay\nCatch materials for evolution.\nOpen for 500 gold?", Text(Top<UIMessageBoxController>(), "m_text"));
        Top<UIMessageBoxController>().onOkClick();

        // The starting 1000 gold less the 500 fee leaves 500. Accepting the fee also selects map
        // 101 in Tour mode and loads the Game scene.
        Assert.Equal(500, AppController.Instance.Gold);
        Assert.Equal(101, AppController.Instance.PlayMapIdx);
        Assert.Equal(GameMode.Tour, AppController.Instance.GameMode);
        Assert.Equal("Game", SceneManager.loadedScene);
        Assert.True(VirtualEventMapDB.get().isOpen(101));
    }

    [Fact]
    public void TheRollingButtonsSwapEveryFewSeconds()
    {
        AppController.Instance.Level = 3;
        var rolling = Widget<UIEventMapRolling>();
        var buttons = new List<UIEventMapRollingButton> { Widget<UIEventMapRollingButton>(rolling.gameObject), Widget<UIEventMapRollingButton>(rolling.gameObject) };
        // The second button sits 100 units below the first, so a swap can be seen in the y
        // positions alone.
        buttons[1].transform.localPosition = new Vector3(0f, -100f, 0f);
        // The private m_buttons list is replaced with these two buttons before the first frame, so
        // the roll cycles through exactly them.
        typeof(UIEventMapRolling).GetField("m_buttons", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(rolling, buttons.ToList());
        PlayerLoop.Frame();

        rolling.initialize();
        // Four seconds of frames covers one swap. The buttons trade places, taking the first from
        // 0 to -100 and the second from -100 to 0.
        PlayerLoop.Step(4f);

        Assert.Equal(-100f, buttons[0].transform.localPosition.y);
        Assert.Equal(0f, buttons[1].transform.localPosition.y);
    }

    [Fact]
    public void TheBoostAlarmShowsDuringTheBoostEvent()
    {
        UIEventMapBoostAlarm alarm = Widget<UIEventMapBoostAlarm>();
        TBEventMap eventMap = TableManager.Instance.GetEventMap(101);
        // Map 101's boost start is written into the table row as ten minutes ago, so the current
        // time falls inside its boost window.
        DateTime start = DateTime.Now.AddMinutes(-10);
        eventMap.Boost_event_hour = start.Hour;
        eventMap.Boost_event_minute = start.Minute;

        alarm.check(101);
        Assert.True(alarm.gameObject.activeSelf);
        Assert.Equal("Gold +50%", Text(alarm, "m_effect"));

        // Checking a different map index hides the alarm again, which shows that check reads the
        // boost of the map it is given.
        alarm.check(1);
        Assert.False(alarm.gameObject.activeSelf);
    }

    [Fact]
    public void TheWorldMapBadgeShowsWhileAFlagIsSet()
    {
        WorldMapNoti badge = Widget<WorldMapNoti>();
        // With worldMapNoti still unset, check leaves the badge hidden. Setting a flag such as
        // OpenEventMap makes the next check show it.
        badge.check();
        Assert.False(badge.gameObject.activeSelf);

        AppController.Instance.worldMapNoti = Global.eWorldMapNoti.OpenEventMap;
        badge.check();
        Assert.True(badge.gameObject.activeSelf);
    }

    [Fact]
    public void TheLeftButtonsMoveWhenAdsAreRemovedAndPackIntoFreeSlots()
    {
        AdManager.Instance.removeAds = true;
        var row = Widget<UILobbyLeftButtons>();
        // The row has no parent, so its world y after one frame equals the 50 set on
        // m_noAdsGameObject, which is where removeAds moves it.
        row.transform.Find("m_noAdsGameObject").localPosition = new Vector3(0f, 50f, 0f);
        var slots = Enumerable.Range(0, 3).Select(i => { var go = new GameObject("Slot" + i); go.transform.SetParent(row.transform, false); go.transform.localPosition = new Vector3(100f * i, 0f, 0f); return go; }).ToList();
        typeof(UILobbyLeftButtons).GetField("m_horizontalObjects", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(row, slots);
        PlayerLoop.Frame();
        Assert.Equal(50f, row.transform.position.y);

        // Hiding slot 0 makes sortHorizontalObjects pack the active slots from x 0 in 100-unit
        // steps: slot 1 moves to 0 and slot 2 to 100.
        slots[0].SetActive(false);
        row.sortHorizontalObjects();

        Assert.Equal(0f, slots[1].transform.localPosition.x);
        Assert.Equal(100f, slots[2].transform.localPosition.x);

        slots[2].SetActive(false);
        // Now only slots 0 and 1 are active, so slot 0 takes x 0 and slot 1 moves back to 100.
        slots[0].SetActive(true);
        row.sortHorizontalObjects();

        Assert.Equal(100f, slots[1].transform.localPosition.x);
    }

    [Fact]
    public void TheTogglePanelShowsOneButtonAtATime()
    {
        UILobbyTogglePanel panel = Widget<UILobbyTogglePanel>();
        // The panel starts showing only its show button, and onShow swaps that for the hide
        // button.
        Assert.True(panel.transform.Find("m_showButton").gameObject.activeSelf);

        panel.onShow();

        Assert.False(panel.transform.Find("m_showButton").gameObject.activeSelf);
        Assert.True(panel.transform.Find("m_hideButton").gameObject.activeSelf);
    }

    [Fact]
    public void TheFreeGiftButtonPaysTheGiftAfterItsAd()
    {
        UIAdsFreeGiftButton button = Widget<UIAdsFreeGiftButton>();

        // onEnd is the ad-finished handler. The range allows a gift of 100 to 500 gold on top of
        // the starting 1000, and the gift marker then hides.
        button.onEnd();

        Assert.InRange(AppController.Instance.Gold, 1100, 1500);
        Assert.False(button.transform.Find("m_adsFreeGift").gameObject.activeSelf);
    }

    [Fact]
    public void TheFriendInfoOpensTheRemovePopupWhoseRejectHasNoServerHere()
    {
        // The info popup receives the friend's data and the "myfriend" type. The remove popup it
        // opens shows the same name.
        var info = (UIFriendInfoPopupController)ViewControllerManager.Instance.CreateViewController("Panel(FriendInfoPopup)",
            new Dictionary<string, object> { { "friend_data", new UIFriendsData { m_friendIdx = 7, m_pfName = "Mina", m_level = 12 } }, { "type_data", "myfriend" } });
        Assert.Equal("12", Text(info, "m_uiLevel"));

        info.OnFriendRemovePopupOpenClick();
        UIFriendRemovePopupController remove = Top<UIFriendRemovePopupController>();
        Assert.Equal("Mina", Text(remove, "m_uiName"));

        // No friend server answers in these tests, so the remove request fails and the message box
        // shows the unknown-error code.
        remove.OnFriendRemoveOkClick();
        Assert.Equal("Error code " + (int)eServerError.ERR_UNKNOWN, Text(Top<UIMessageBoxController>(), "m_text"));
    }
}
