/*
 * Tests the lobby popups and buttons for starter gifts, upgrade bonuses, ad rewards, treasure
 * chests, weekly fishes, golden time and lucky boxes. Widget here also runs a frame after
 * activation, so setup such as countdown labels has already run. Popups are opened through Open or
 * a button handler. Whether one has closed is checked by comparing it with null, which Unity
 * reports for destroyed objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
    public PopupTests()
    {
        StartGame();
    }

    /// <summary>
    /// A lobby widget as the lobby scene holds it: its fields wired, then woken.
    /// </summary>
    static T Widget<T>() where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T widget = go.AddComponent<T>();
        Resources.FillBlanks(widget);
        go.SetActive(true);
        // The extra frame lets the widget's first-frame setup fill its labels before the test
        // reads them.
        PlayerLoop.Frame();
        return widget;
    }

    [Fact]
    public void TheStarterGiftButtonCountsDownOpensThePopupAndHidesOnceClaimed()
    {
        UIStarterGiftButton button = Widget<UIStarterGiftButton>();
        Assert.True(button.gameObject.activeSelf);
        // The starter gift has just become available, so its countdown reads just under 24 hours.
        Assert.StartsWith("23:59:", Text(button, "m_coolTimeText"));

        button.onClick();
        var popup = Top<UIStarterGiftPopupController>();
        Assert.Equal("Nylon Line", Text(popup, "m_itemName"));
        Assert.Equal("150m", Text(popup, "m_length"));
        Assert.True(popup.transform.Find("m_adsButton").gameObject.activeSelf);
        Assert.False(popup.transform.Find("m_normalButton").gameObject.activeSelf);
        // A fresh player is offered the ad route rather than the normal button. Claiming through
        // it hides the lobby button, marks the gift as received and leaves 40 fishing line in the
        // inventory.
        popup.onAdsClick();

        Assert.False(button.gameObject.activeSelf);
        Assert.True(VirtualStarterGiftDB.get().isReceive);
        Assert.Equal(40, VirtualUserItemInventoryDB.get().items.Single(i => i.item_type == "fish_line").item_count);
    }

    [Fact]
    public void TheUpgradeBonusIsPaidOnceAfterTheRodUpgrade()
    {
        var popup = (UIUpgradeBonusPopupController)Open("Panel(UIUpgradeBonusPopup)");
        Assert.Equal("2,000 Gold", Text(popup, "m_reward"));

        // Opening the rod upgrade from the popup raises the rod to index 2 first. Only then does
        // the normal claim pay the bonus, leaving 2800 gold.
        popup.onOpenRodUpgrade();
        Assert.Equal(2, VirtualUserToolInventoryDB.get().items.Single(i => i.item_type == "rod").item_idx);
        popup.onGetNormal();
        Assert.Equal(2800, AppController.Instance.Gold);

        ((UIUpgradeBonusPopupController)Open("Panel(UIUpgradeBonusPopup)")).onGetNormal();
        Assert.Equal("Error code 2025", Text(Top<UIMessageBoxController>(), "m_text"));
    }

    [Fact]
    public void AnAdClosedBeforeItsEndClaimsNoAdBonus()
    {
        try
        {
            // Skipped makes every ad close before its end. Neither popup grants anything, gold
            // stays at 1000 and both popups stay open. The flag is reset in finally.
            GoogleMobileAds.Api.MobileAds.Skipped = true;
            var gift = (UITodayGiftPopupController)Open("Panel(UITodayGiftPopup)");
            gift.onRecvAdsClick();
            var bonus = (UIUpgradeBonusPopupController)Open("Panel(UIUpgradeBonusPopup)");
            bonus.onGetAds();

            Assert.Equal(1000, AppController.Instance.Gold);
            Assert.True(gift != null && bonus != null);
        }
        finally
        {
            GoogleMobileAds.Api.MobileAds.Skipped = false;
        }
    }

    [Fact]
    public void TheTreasurePopupShowsEveryPrizeOnceOpened()
    {
        // Ten currency prizes worth 100, 200 and so on up to 1000, passed in the shape the server
        // result dictionary uses.
        var items = Enumerable.Range(1, 10).Select(i => (object)new Dictionary<string, object> { { "item_type", "currency" }, { "item_idx", 1L }, { "item_count", (long)(i * 100) } }).ToList();
        var popup = (UITreasureInfoPopupController)Open("Panel(UITreasureInfoPopup)", new Dictionary<string, object>
        {
            { "result_dic", new Dictionary<string, object> { { "items", items } } },
            { "key_count", 3 },
        });
        Assert.Equal("x 3", Text(popup, "m_keyCount"));

        popup.onTouchToOpen();
        // After 1.5 seconds the opening animation has shown every prize. Item9 is the tenth, so it
        // shows 1000 formatted as "x 1,000".
        PlayerLoop.Step(1.5f);

        Assert.Equal("x 1,000", Text(popup, "Item9/Label(ItemCount)"));
        Assert.True(popup.transform.Find("Item9").gameObject.activeSelf);
        // Two more seconds and the popup closes itself.
        PlayerLoop.Step(2f);
        Assert.True(popup == null);
    }

    [Fact]
    public void AnAccomplishedWeeklyFishIsRewardedThroughAnAd()
    {
        VirtualWeeklyFishesDB weekly = VirtualWeeklyFishesDB.get();
        // The reset check runs first so that this week's fish entries exist before fish 2, grade
        // 1, is marked accomplished.
        weekly.checkResetTick();
        weekly.setStatus(2, 1, Global.eWeeklyFishesStatus.accomplished);
        UIWeeklyFishesScrollViewItem row = Widget<UIWeeklyFishesScrollViewItem>();
        row.setData(2, 1, Global.eWeeklyFishesStatus.accomplished);
        Assert.Equal("Fish 2", Text(row, "m_fishName"));
        Assert.Equal("Receive reward", Text(row, "m_recvRewardLabel"));

        row.onRecvReward();
        // Confirming the ad message grants the reward, taking cash from 10 to 20 and moving the
        // status to rewardCompleted.
        Top<UIMessageBoxController>().onOkClick();

        Assert.Equal(20, AppController.Instance.Cash);
        Assert.Equal(Global.eWeeklyFishesStatus.rewardCompleted, weekly.getStatus(2, 1));
    }

    [Fact]
    public void TheGoldenTimeItemReachesTheBagAfterTheBagCheckAndAnAd()
    {
        long goldenTimeIdx = 0;
        // The packet call answers through its callback before returning here, so goldenTimeIdx is
        // set when the table lookup runs.
        Zenderex.Network.Packet.GoldenTimeActiveTick(AppController.Instance.UIdx, AppController.Instance.AdmitCode, null, json => goldenTimeIdx = (long)json["goldenTimeIdx"]);
        TBGoldenTime goldenTime = TableManager.Instance.getGoldenTime(goldenTimeIdx);
        var popup = (UIGoldenTimePopupController)Open("Panel(UIGoldenTimePopup)", new Dictionary<string, object>
        {
            { "goldenTimeIdx", goldenTime.Idx },
            { "remainTime", DateTime.Now.AddMinutes(30).ToString() },
        });
        Assert.Equal(Util.GetItemName(goldenTime.ItemType, goldenTime.ItemIdx), Text(popup, "m_itemName"));

        popup.onShowAds();

        Assert.True(VirtualGoldenTimeDB.get().isReceived);
        // After the bag check and the ad, no gift box is left undeleted, so the item went to the
        // bag rather than the gift box.
        Assert.All(VirtualUserGiftBoxDB.get().giftBoxes, gift => Assert.Equal("y", gift.deleted));
        Assert.True(popup == null);
    }

    [Fact]
    public void TheLuckyBoxAlarmsOkOpensAChestFromTheLobbyWithTheKeysLeft()
    {
        // Three keys are held before the alarm is accepted.
        new VirtualUserItemInventoriesDAO().giveItem(0, "ticket", 5, 3);
        var alarm = (UILuckyBoxFreeAlarmController)Open("Panel(UILuckyBoxFreeAlarm)");

        // OK closes the alarm and opens a chest from the lobby.
        alarm.onOk();

        Assert.True(alarm == null);
        Assert.Equal("x 2", Text(Top<UITreasureInfoPopupController>(), "m_keyCount"));   // a key opened it
    }
}
