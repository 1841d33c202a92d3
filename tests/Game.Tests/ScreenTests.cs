/*
 * Opens game popups by prefab name and checks the text they show, which buttons are active, and
 * what a click does to the player data and to other windows. Text and Top read labels and the
 * topmost window of a type. PlayerLoop.Frame advances one frame before some popups are read. The
 * last two tests check SafeAreaManager margins and UIHelper calculations directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests : GameTest
{
    public ScreenTests()
    {
        StartGame();
    }

    [Fact]
    public void TheTodayGiftPopupOffersPaysAndThenOffersAReservation()
    {
        var popup = (UITodayGiftPopupController)Open("Panel(UITodayGiftPopup)");
        Assert.Equal("X 300", Text(popup, "m_itemCount"));
        Assert.True(popup.transform.Find("m_recvButton").gameObject.activeSelf);

        // Receiving the 300 gold raises the start gold of 1000 to 1300. The popup then switches to
        // a reservation offer.
        popup.onRecvNormalClick();
        Assert.Equal(1300, AppController.Instance.Gold);
        Assert.Equal("Come back tomorrow", Text(popup, "m_title1"));
        Assert.True(popup.transform.Find("m_reserveButton").gameObject.activeSelf);

        popup.onRecvReserveClick();
        Assert.True(VirtualTodayGiftDB.get().isReserved);
        // Reserving closes the popup. The Unity equality check reports a destroyed object as null.
        Assert.True(popup == null);
    }

    [Fact]
    public void AnErrorReplyShowsTheMessageBoxWithItsCode()
    {
        // Marking today's gift as already received makes the next receive fail.
        VirtualTodayGiftDB.get().recvTodayGiftDate = System.DateTime.Today.ToString();
        var popup = (UITodayGiftPopupController)Open("Panel(UITodayGiftPopup)");

        popup.onRecvNormalClick();

        // The failure appears in a message box that shows the error code. Pressing OK removes
        // every message box.
        Assert.Equal("Error code 2025", Text(Top<UIMessageBoxController>(), "m_text"));
        Top<UIMessageBoxController>().onOkClick();
        Assert.Empty(Object.FindObjectsOfType<UIMessageBoxController>());
    }

    [Fact]
    public void TheLevelInfoShowsLevelAndNextRewardsAndOpensTheVipInfo()
    {
        // At level 1, 25 experience is shown as a 25% gauge.
        AppController.Instance.Exp = 25;
        var popup = (UILevelInfoPopupController)Open("Panel(UILevelInfoPopup)");
        PlayerLoop.Frame();

        Assert.Equal("1", Text(popup, "m_uiLevel"));
        Assert.Equal("25%", Text(popup, "m_uiGaugePercent"));
        Assert.Equal("1,000 Gold", Text(popup, "Reward0/Label(Value)"));
        Assert.False(popup.transform.Find("Reward2").gameObject.activeSelf);

        popup.OnShowVipInfoClick();
        PlayerLoop.Frame();
        UIVipInfoController vip = Top<UIVipInfoController>();
        Assert.Equal("VIP 0", Text(vip, "m_uiVipLevel"));
        Assert.Equal("VIP 0", Text(vip, "m_uiTitle"));
        // At VIP 0 the left button is hidden. Clicking next moves the title to VIP 1.
        Assert.False(vip.transform.Find("m_uiLeftButton").gameObject.activeSelf);
        vip.OnVipInfoNextClick();
        Assert.Equal("VIP 1", Text(vip, "m_uiTitle"));
    }

    [Fact]
    public void ClosingAPopupHandsItsReturnToTheOpener()
    {
        Dictionary<string, object> returned = null;
        // The third argument is the callback that receives the popup's return dictionary when it
        // closes.
        var vip = (UIVipInfoController)Open("Panel(UIVipInfo)", null, r => returned = r);

        vip.OnVipInfoCloseClick();

        Assert.Equal(false, returned["check_return"]);
        Assert.True(vip == null);
    }

    [Fact]
    public void TheCrossAppPanelShowsTheFeaturedAppAndListsTheOthersButItsOwn()
    {
        var panel = (CrossApp.UICrossAppController)Open("Panel(UICrossApp)");

        Assert.Equal("Sky Racer", panel.mainTitle.text);
        Assert.True(panel.mainRoot.activeSelf && panel.normalRoot.activeSelf);
        var rows = panel.GetComponentsInChildren<CrossApp.UICrossAppNormalData>();
        // The featured app shows in the main area, and the list holds only the other two apps.
        // Only the first row offers a download.
        Assert.Equal(new[] { "Puzzle Garden", "City Builder" }, rows.Select(row => row.title.text));
        Assert.True(rows[0].download.activeSelf);
        Assert.False(rows[1].download.activeSelf);
    }

    [Fact]
    public void TheSafeAreaMarginsAreTheInsetsAboveAndBelowIt()
    {
        Rect full = Screen.safeArea;
        // The safe area starts at y 30 with height 650. The bottom margin is 30, and the top
        // margin of 40 is the gap above 30 + 650 = 680.
        Screen.safeArea = new Rect(0f, 30f, 1280f, 650f);
        try
        {
            SafeAreaManager.Instance.initialize();

            Assert.Equal(40f, SafeAreaManager.Instance.topMargin);
            Assert.Equal(30f, SafeAreaManager.Instance.bottomMargin);
            Assert.True(AppController.Instance.isAndroidNotch());
        }
        finally
        {
            // Restoring the screen's safe area keeps this change from reaching later tests.
            Screen.safeArea = full;
        }
    }

    [Fact]
    public void EvolutionIsForEnchantFiveToTenAndDamageSumsTheEquippedTools()
    {
        // Evolution is allowed only for enchant levels 5 to 10, both included.
        Assert.Equal(new[] { false, true, true, false }, new long[] { 4, 5, 10, 11 }.Select(UIHelper.isEnableItemEvolution));

        Assert.Equal(50 + 50 + 20, UIHelper.GetItemTotalDamage());
        // Passing rod item 10 replaces one 50 in the sum with 300, for 370 instead of 120.
        Assert.Equal(300 + 50 + 20, UIHelper.GetItemTotalDamage(rodItemIdx: 10));
    }
}
