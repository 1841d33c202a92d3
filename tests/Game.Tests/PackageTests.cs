/*
 * Checks the lobby package strip and the purchase panels it opens. Strip builds one button for
 * each package active at the player's level. Panel opens the purchase panel for a package index.
 * StoreBilling answers unpaid unless AnswerPaid is set, so most purchases here must leave cash,
 * gift boxes and payment logs unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PackageTests : GameTest
{
    public PackageTests()
    {
        StartGame();
    }

    static UIPackage Strip()
    {
        UIPackage strip = new GameObject("UIPackage").AddComponent<UIPackage>();
        strip.check(0, UIPackage.ePlace.Lobby, UIPackage.eBatchDir.Down);
        return strip;
    }

    static UIPurchasePackageController Panel(long packageIdx) =>
        (UIPurchasePackageController)ViewControllerManager.Instance.CreateViewController("Panel(PurchasePackage)", new Dictionary<string, object> { { "packageIdx", packageIdx } });

    [Fact]
    public void TheStripShowsAButtonForEachActivePackageOfTheLevel()
    {
        Assert.Equal(new long[] { 1 }, Strip().GetComponentsInChildren<UIPackageButton>().Select(b => b.packageIdx));

        // The level is saved with saveUpdateDB before Restart. An unsaved change would be lost, so
        // the rebuilt strip reads level 3 and adds package 3.
        VirtualUserGameDB.get().level = 3;
        VirtualDB.update(VirtualUserGameDB.get());
        VirtualDBManager.Instance.saveUpdateDB();
        Restart();
        StartGame();
        UIPackageButton[] buttons = Strip().GetComponentsInChildren<UIPackageButton>();
        Assert.Equal(new long[] { 1, 3 }, buttons.Select(b => b.packageIdx));
        // Package 3's timer starts at just under 24 hours, so it reads 23:59 and some seconds.
        Assert.StartsWith("23:59:", Text(buttons[1], "m_remainTime"));

        buttons[0].onClick();
        Assert.Equal("Starter Pack", Text(Top<UIPurchasePackageController>(), "m_title"));
    }

    [Fact]
    public void ThePanelListsTheItemsAndAnUnpaidPurchaseChangesNothing()
    {
        UIPurchasePackageController panel = Panel(1);
        Assert.Equal(new[] { "Cash", "Premium Enchant Ticket" }, panel.GetComponentsInChildren<UIPurchasePackageScrollItem>().Select(row => Text(row, "m_name")));
        Assert.Equal("$1.99", Text(panel, "m_price"));

        panel.onPurchase();

        // Cash stays at its starting 10, and the package is not marked as purchased.
        Assert.Equal(10, VirtualUserGameDB.get().cash);
        Assert.False(AppController.Instance.package.getPackage(1).isPurchase);
        Assert.Empty(VirtualUserGiftBoxDB.get().giftBoxes);
        Assert.False(panel == null);
    }

    [Fact]
    public void APaidPurchaseStillNeedsASignedReceipt()
    {
        try
        {
            // AnswerPaid is reset in finally, so later tests see unpaid answers even if the
            // purchase throws.
            StoreBilling.AnswerPaid = true;
            Panel(1).onPurchase();
        }
        finally
        {
            StoreBilling.AnswerPaid = false;
        }

        // A paid answer without a signed receipt is refused with a server error, so no cash and no
        // payment log are recorded.
        Assert.Equal("Error code 2082", Text(Top<UIMessageBoxController>(), "m_text"));
        Assert.Equal(10, VirtualUserGameDB.get().cash);
        Assert.Empty(VirtualLogUserPaymentDB.get().payments);
    }

    [Fact]
    public void AFullBagOpensTheBagExtendMessage()
    {
        // Four slots make the bag full for this package, so buying stops at the offer to extend
        // the bag.
        VirtualUserGameDB.get().bag_size = 4;

        Panel(1).onPurchase();

        Assert.Equal("Your bag is full. Extend your bag?", Text(Top<UIMessageBoxController>(), "m_text"));
    }

    [Fact]
    public void TheEventPackagePopupShowsItsStoreRowAndBuysUnpaid()
    {
        var popup = (UIEventPackagePopupController)ViewControllerManager.Instance.CreateViewController("Panel(UIEventPackagePopup)",
            new Dictionary<string, object> { { "event_package", new EventPackageData { m_storeTableIdx = 12 } } });
        Assert.Equal("Angler Pack", Text(popup, "m_title"));
        Assert.Equal("$4.99", Text(popup, "m_uiSalePrice"));

        popup.OnBuyEventPackageClick();

        Assert.False(popup.transform.Find("m_allBlock").gameObject.activeSelf);
        Assert.Equal(10, VirtualUserGameDB.get().cash);

        // Store row 99 has no table entry, but buying still clears the m_allBlock overlay instead
        // of leaving the popup blocked.
        var unknownRow = (UIEventPackagePopupController)Open("Panel(UIEventPackagePopup)",
            new Dictionary<string, object> { { "event_package", new EventPackageData { m_storeTableIdx = 99 } } });
        unknownRow.OnBuyEventPackageClick();
        Assert.False(unknownRow.transform.Find("m_allBlock").gameObject.activeSelf);
    }
}
