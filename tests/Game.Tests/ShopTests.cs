/*
 * Requests each shop and store list, buys from the shop and submits an in-app payment. The tests
 * check which rows are listed for the player's level or VIP level, and what each purchase costs.
 * Changing level, vip_level, gold or bag_size in VirtualUserGameDB between requests changes the
 * next reply. The checks depend on a new player's stats of level 1, 1000 gold, 10 cash and 30
 * hooks.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using Zenderex.Network;

public class ShopTests : GameTest
{
    readonly AppController m_app;

    public ShopTests()
    {
        m_app = StartGame();
    }

    /// <summary>
    /// Reads the idx values from a reply list. The list may hold dictionaries with an "idx" entry
    /// or plain numbers.
    /// </summary>
    static long[] Idx(IDictionary reply, string key) => ((IList)reply[key]).Cast<object>().Select(o => o is IDictionary d ? (long)d["idx"] : (long)o).ToArray();

    IDictionary Pay(long storeIdx, string receipt) =>
        Reply(cb => Packet.InappPayment(m_app.UIdx, m_app.AdmitCode, "kr", "google", storeIdx, "p", receipt, Convert.ToBase64String(new byte[256]), m_app.gameObject, cb));

    [Fact]
    public void TheShopListsTheRowsOfThePlayersLevel()
    {
        // Level 1 lists rows 1, 2 and 5. Level 3 adds rows 3 and 4.
        Assert.Equal(new long[] { 1, 2, 5 }, Idx(Reply(cb => Packet.Shop(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb)), "shop"));

        VirtualUserGameDB.get().level = 3;
        Assert.Equal(new long[] { 1, 2, 3, 4, 5 }, Idx(Reply(cb => Packet.Shop(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb)), "shop"));
    }

    [Fact]
    public void BuyingFromTheShopPaysAndFillsTheBag()
    {
        IDictionary bought = Reply(cb => Packet.ShopBuy(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb));
        // Item 2 costs 150 gold (1000 to 850) and creates an inventory row with 20 items.
        Assert.Equal(850L, bought["gold"]);
        Assert.Equal(20, VirtualUserItemInventoryDB.get().items.Single(i => i.idx == (long)bought["user_item_idx"]).item_count);

        // Item 11 adds 10 hooks to the starting 30.
        Assert.Equal(40L, Reply(cb => Packet.ShopBuy(m_app.UIdx, m_app.AdmitCode, 11, m_app.gameObject, cb))["hook"]);
        // Item 4 needs a higher level than 1.
        Assert.Equal((long)eServerError.ERR_CAN_NOT_BUY_BY_LIMIT_LEVEL, Code(Reply(cb => Packet.ShopBuy(m_app.UIdx, m_app.AdmitCode, 4, m_app.gameObject, cb))));
        VirtualUserGameDB.get().gold = 99;
        // With 99 gold, item 1 cannot be bought.
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_GOLD, Code(Reply(cb => Packet.ShopBuy(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb))));
        VirtualUserGameDB.get().bag_size = 5;
        // A bag size of 5 refuses item 5.
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_BAG_SIZE, Code(Reply(cb => Packet.ShopBuy(m_app.UIdx, m_app.AdmitCode, 5, m_app.gameObject, cb))));
    }

    [Fact]
    public void TheHookAndGoldShopsListTheirRowsWithTheAdRanges()
    {
        IDictionary hooks = Reply(cb => Packet.ShopHook(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.Equal(new long[] { 11, 12 }, ((IList)hooks["hooks"]).Cast<IDictionary>().Select(h => (long)h["idx"]));
        Assert.Equal(3L, hooks["max_ads_hook"]);
        // The hook shop reports the same next ad date that is stored for the player.
        Assert.Equal(VirtualLogUserAdsRewardDB.get().nextHookDate, hooks["adsNextHookDate"]);

        IDictionary golds = Reply(cb => Packet.StoreGold(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.Equal(new long[] { 21, 22 }, ((IList)golds["golds"]).Cast<IDictionary>().Select(h => (long)h["idx"]));
        // The minimum ad gold of 100 matches the low end of the gold ad reward.
        Assert.Equal(100L, golds["min_ads_gold"]);
    }

    [Fact]
    public void TheCashStoreListsItsCashGoods()
    {
        IDictionary cash = Reply(cb => Packet.StoreCash(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        Assert.Equal(new long[] { 1, 2 }, Idx(cash, "goods"));
        Assert.Equal(5L, cash["max_ads_cash"]);
        // The sale store answers with the success code 1000.
        Assert.Equal(1000L, Code(Reply(cb => Packet.StoreSale(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
    }

    [Fact]
    public void TheVipShopListsTheRowsOfTheVipLevel()
    {
        Assert.Equal(new long[] { 31 }, Idx(Reply(cb => Packet.VipShop(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb)), "shop"));

        VirtualUserGameDB.get().vip_level = 1;
        // VIP level 1 adds row 32 to row 31.
        Assert.Equal(new long[] { 31, 32 }, Idx(Reply(cb => Packet.VipShop(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb)), "shop"));
    }

    [Fact]
    public void APackageOfTheLevelTurnsOnWithItsCoolTime()
    {
        Assert.Equal(new long[] { 1 }, Idx(Reply(cb => Packet.Package(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb)), "packages"));

        VirtualUserGameDB.get().level = 3;
        // Package 3 appears at level 3, and its cool time ends 23.9 to 24 hours ahead.
        IDictionary third = ((IList)Reply(cb => Packet.Package(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["packages"]).Cast<IDictionary>().Single(p => (long)p["idx"] == 3);
        Assert.InRange(new DateTime((long)third["endCoolTimeTick"]) - DateTime.Now, TimeSpan.FromHours(23.9), TimeSpan.FromHours(24));
    }

    [Fact]
    public void AnUnsignedReceiptIsRefusedAndThePlayersCashStaysAsItWas()
    {
        // A receipt with no valid signature is refused, and the cash stays at its start value of
        // 10.
        Assert.Equal((long)eServerError.ERR_INVALID_RECEIPT, Code(Pay(1, "made-up")));
        Assert.Equal(10, VirtualUserGameDB.get().cash);
    }
}
