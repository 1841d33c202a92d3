/*
 * Drives the reward-ad, booster and chest requests against a freshly started game and checks both
 * the replies and the stored player data. Each test sends a packet through Reply and reads fields
 * from the reply dictionary, or reads the error through Code. Some tests write directly into the
 * Virtual databases, for example by back-dating a next date, so that a later request can succeed.
 * The start values are 1000 gold, 10 cash and 30 hooks, and the expected totals build on them.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using Zenderex.Network;

public class RewardAdsTests : GameTest
{
    /// <summary>
    /// Set in the constructor, so every test starts from its own new game.
    /// </summary>
    readonly AppController m_app;

    public RewardAdsTests()
    {
        m_app = StartGame();
    }

    /// <summary>
    /// Adds count items of ticket 5, which ChestEnter reports under "luxury".
    /// </summary>
    static void Keys(int count) => VirtualUserItemInventoryDB.get().addItem("ticket", 5, count, "n");

    /// <summary>
    /// Each chest opened in the tests below adds one gift-box entry, so this count shows how many
    /// chests were opened.
    /// </summary>
    static int Gifts() => VirtualUserGiftBoxDB.get().giftBoxes.Count;

    [Fact]
    public void AGoldAdPaysInItsRangeThenWaitsForItsDate()
    {
        // The reward is random within 100 to 300. For example, a reward of 150 makes the gold 1000
        // + 150 = 1150.
        IDictionary paid = Reply(cb => Packet.AdsGoldReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.InRange((long)paid["reward_count"], 100, 300);
        Assert.Equal(1000L + (long)paid["reward_count"], paid["gold"]);
        Assert.InRange(DateTime.Parse((string)paid["adsNextGoldDate"]) - DateTime.Now, TimeSpan.FromMinutes(29), TimeSpan.FromMinutes(30));

        // A second request inside the 30-minute wait is refused.
        Assert.Equal((long)eServerError.ERR_NOT_YET_WHATCH_ADS_TIME, Code(Reply(cb => Packet.AdsGoldReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
        // Moving the next date one second into the past ends the wait, so the third request
        // returns the success code 1000.
        VirtualLogUserAdsRewardDB.get().nextGoldDate = DateTime.Now.AddSeconds(-1).ToString();
        Assert.Equal(1000L, Code(Reply(cb => Packet.AdsGoldReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
    }

    [Fact]
    public void ACashAdPaysCashOnceAnHour()
    {
        IDictionary paid = Reply(cb => Packet.AdsCashReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.Equal(10L + (long)paid["reward_count"], paid["cash"]);
        Assert.Equal((long)eServerError.ERR_NOT_YET_WHATCH_ADS_TIME, Code(Reply(cb => Packet.AdsCashReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
    }

    [Fact]
    public void AHookAdPaysHooks()
    {
        IDictionary paid = Reply(cb => Packet.AdsHookReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.Equal(30L + (long)paid["reward_count"], paid["hook"]);
        Assert.Equal((long)eServerError.ERR_NOT_YET_WHATCH_ADS_TIME, Code(Reply(cb => Packet.AdsHookReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
    }

    [Fact]
    public void TheRouletteSpinsOnceAnHourButARetryAlways()
    {
        // The reply names the chosen roulette row, and its table ItemCount must equal the reward
        // count.
        IDictionary spun = Reply(cb => Packet.AdsRoulette(m_app.UIdx, m_app.AdmitCode, false, m_app.gameObject, cb));
        TBRoulette row = TableManager.Instance.getRouletteList().Single(r => r.Idx == (long)spun["selectRowId"]);
        Assert.Equal((long)row.ItemCount, spun["reward_count"]);

        Assert.Equal((long)eServerError.ERR_NOT_YET_WHATCH_ADS_TIME, Code(Reply(cb => Packet.AdsRoulette(m_app.UIdx, m_app.AdmitCode, false, m_app.gameObject, cb))));
        // With the retry flag set to true, the spin succeeds even while a plain spin is refused.
        Assert.Equal(1000L, Code(Reply(cb => Packet.AdsRoulette(m_app.UIdx, m_app.AdmitCode, true, m_app.gameObject, cb))));
    }

    [Fact]
    public void TheFreeGiftIsGivenWhenTheLobbyShowsItActive()
    {
        // The lobby reports the free gift as active (1) before it is claimed and as inactive (0)
        // after it.
        Assert.Equal(1L, ((IDictionary)Reply(cb => Packet.Lobby(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["game"])["activeFreeGift"]);
        Assert.Equal("GOLD", Reply(cb => Packet.AdsFreeGift(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["reward_type"]);

        Assert.Equal(0L, ((IDictionary)Reply(cb => Packet.Lobby(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["game"])["activeFreeGift"]);
        Assert.Equal((long)eServerError.ERR_NOT_YET_WHATCH_ADS_TIME, Code(Reply(cb => Packet.AdsFreeGift(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
    }

    [Fact]
    public void TheLevelUpAdSendsTheLevelsRewardsToTheGiftBox()
    {
        Assert.Equal(1L, Reply(cb => Packet.AdsLevelUp(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isGift"]);

        // The gift box must hold exactly two entries, with counts 500 and 1 in that order.
        Assert.Equal(new[] { 500, 1 }, VirtualUserGiftBoxDB.get().giftBoxes.Select(g => g.item_count));
    }

    [Fact]
    public void ABoosterRunsForItsTableTime()
    {
        IDictionary applied = Reply(cb => Packet.ApplyBooster(m_app.UIdx, m_app.AdmitCode, Global.eBooster.Exp, m_app.gameObject, cb));

        // The expiry comes back as DateTime ticks and must lie 29 to 30 minutes ahead. Only the
        // applied booster type is active.
        Assert.InRange(new DateTime((long)applied["expireTick"]) - DateTime.Now, TimeSpan.FromMinutes(29), TimeSpan.FromMinutes(30));
        Assert.True(VirtualBoosterDB.get().isApply(Global.eBooster.Exp));
        Assert.False(VirtualBoosterDB.get().isApply(Global.eBooster.Gold));
    }

    [Fact]
    public void ChestEnterCountsTheKeys()
    {
        Keys(2);
        // Ticket 4 is counted as "normal", so ChestEnter answers normal 1 and luxury 2.
        VirtualUserItemInventoryDB.get().addItem("ticket", 4, 1, "n");

        IDictionary keys = Reply(cb => Packet.ChestEnter(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        Assert.Equal(1L, keys["normal"]);
        Assert.Equal(2L, keys["luxury"]);
    }

    [Fact]
    public void ALuxuryChestOpensFreeThenByKeyThenByAdUntilNoneIsLeft()
    {
        // Putting the free-open time one minute in the past makes the first luxury open free.
        // After that the lucky box no longer shows a free open.
        VirtualLuckyBoxDB.get().nextFreeOpenDateTick = DateTime.Now.AddMinutes(-1).Ticks;
        Assert.True((bool)Reply(cb => Packet.ChestLuxury(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isFree"]);
        Assert.False((bool)Reply(cb => Packet.LuckyBox(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isFreeOpen"]);

        Keys(1);
        // With one key, the next open uses the key and is not free. The three after it are free ad
        // opens.
        Assert.False((bool)Reply(cb => Packet.ChestLuxury(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isFree"]);
        for (int ad = 0; ad < 3; ad++)
            Assert.True((bool)Reply(cb => Packet.ChestLuxury(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isFree"]);

        // All openings are used up, so the request is refused. The 5 gifts are 1 free open, 1 key
        // open and 3 ad opens.
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_LUXURY_BOX_KEY, Code(Reply(cb => Packet.ChestLuxury(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
        Assert.Equal(5, Gifts());
    }

    [Fact]
    public void TheLuckyBoxShowsItsAdsLeftAndNextFreeOpen()
    {
        IDictionary box = Reply(cb => Packet.LuckyBox(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        // A fresh player has 3 ad opens, and the next free open is 3.9 to 4 hours away.
        Assert.Equal(3L, box["lastFreeAdsCount"]);
        Assert.InRange(new DateTime((long)box["nextFreeOpenDateTick"]) - DateTime.Now, TimeSpan.FromHours(3.9), TimeSpan.FromHours(4));
    }

    [Fact]
    public void TenLuxuryChestsTakeNineKeys()
    {
        Keys(8);
        // Eight keys are too few for ten chests.
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_LUXURY_BOX_KEY, Code(Reply(cb => Packet.ChestContinuousLuxury(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));

        Keys(2);
        Assert.Equal(10, ((IList)Reply(cb => Packet.ChestContinuousLuxury(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["items"]).Count);
        Assert.Equal(10, Gifts());
        // With 10 keys, ten chests are opened and 1 key is left, so the batch costs nine keys.
        Assert.Equal(1L, Reply(cb => Packet.ChestEnter(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["luxury"]);
    }

    [Fact]
    public void NormalChestsAnswerEmpty()
    {
        // Normal chests return the success code, but the batch reply holds an empty item list.
        Assert.Equal(1000L, Code(Reply(cb => Packet.ChestNormal(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
        Assert.Empty((IList)Reply(cb => Packet.ChestContinuousNormal(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["items"]);
    }
}
