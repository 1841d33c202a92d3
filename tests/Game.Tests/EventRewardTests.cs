/*
 * Tests for attendance, today's gift, coupons, SNS shares, starter rewards, the upgrade bonus and
 * ranking rewards. Each test sends Packet requests and checks the reply dictionaries or the gift
 * box. Dates stored as strings are moved back a day to stand for a new day. The numbers imply a
 * start of 1000 gold, 10 cash and 30 hooks.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using Zenderex.Network;

public class EventRewardTests : GameTest
{
    /// <summary>
    /// A new instance, and so a new game, for every test.
    /// </summary>
    readonly AppController m_app;

    public EventRewardTests()
    {
        m_app = StartGame();
    }

    /// <summary>
    /// A snapshot array of the gift box, taken at the time of the call.
    /// </summary>
    static VirtualUserGiftBoxDB.GiftBox[] Gifts() => VirtualUserGiftBoxDB.get().giftBoxes.ToArray();

    [Fact]
    public void AttendanceShowsTheRollBookAndCountsTheWeek()
    {
        IDictionary attendance = Reply(cb => Packet.EventAttendance(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        // The roll book always has seven days, and a new user has logged in 0 of them.
        Assert.Equal(7, ((IList)attendance["roll_book"]).Count);
        Assert.Equal(0L, attendance["login_count"]);

        VirtualLogUserAttendanceRewardDB.get().reward_count = 2;
        // A supply date of today together with reward_count 2 reads as two days logged, with today
        // already marked.
        VirtualLogUserAttendanceRewardDB.get().supply_date = DateTime.Today.ToString();
        attendance = Reply(cb => Packet.EventAttendance(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.Equal(2L, attendance["login_count"]);
        Assert.Equal(1L, attendance["attendance_flag"]);
    }

    [Fact]
    public void AttendanceRewardIsTheNextDayOnceADay()
    {
        // Day 2 cannot be claimed before day 1.
        Assert.Equal((long)eServerError.ERR_CHANGED_ATTENDANCE_REWARD, Code(Reply(cb => Packet.EventAttendanceReward(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb))));
        Assert.Equal(1L, Reply(cb => Packet.EventAttendanceReward(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb))["isGift"]);
        // Day 1 pays 500 into the gift box.
        Assert.Equal(500, Gifts().Single().item_count);

        // The next day is refused on the same calendar day.
        Assert.Equal((long)eServerError.ERR_REWARD_ALREADY_PAID, Code(Reply(cb => Packet.EventAttendanceReward(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb))));
        VirtualLogUserAttendanceRewardDB.get().supply_date = DateTime.Today.AddDays(-1).ToString();
        // Backdating the last supply by a day lets day 2 pay.
        Assert.Equal(1000L, Code(Reply(cb => Packet.EventAttendanceReward(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb))));
    }

    [Fact]
    public void TodaysGiftIsOfferedPaidOnceAndTheStreakKeptOnlyByAReservation()
    {
        // The gift on offer is type "g".
        Assert.Equal("g", Reply(cb => Packet.TodayGift(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["itemType"]);

        IDictionary paid = Reply(cb => Packet.TodayGiftReward(m_app.UIdx, m_app.AdmitCode, true, m_app.gameObject, cb));
        // Passing true pays 600 on top of the 1000 start and names "c" as the reservable next
        // gift.
        Assert.Equal(1600L, paid["gold"]);
        Assert.Equal("c", paid["reserveItemType"]);
        Assert.Equal((long)eServerError.ERR_REWARD_ALREADY_PAID, Code(Reply(cb => Packet.TodayGiftReward(m_app.UIdx, m_app.AdmitCode, false, m_app.gameObject, cb))));

        // Reserving makes "c" the gift on offer.
        Assert.Equal(1000L, Code(Reply(cb => Packet.TodayGiftReserve(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
        Assert.Equal("c", Reply(cb => Packet.TodayGift(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["itemType"]);
        // Clearing the reservation brings back "g", so the streak holds only while reserved.
        VirtualTodayGiftDB.get().isReserved = false;
        Assert.Equal("g", Reply(cb => Packet.TodayGift(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["itemType"]);
    }

    [Fact]
    public void ACouponPaysIntoTheGiftBoxOnce()
    {
        Assert.Equal(1L, Reply(cb => Packet.Coupon(m_app.UIdx, m_app.AdmitCode, "welcome", m_app.gameObject, cb))["isGift"]);
        // A good code pays 20 into the gift box.
        Assert.Equal(20, Gifts().Single().item_count);

        // "WELCOME" counts as the used "welcome", so codes match regardless of case.
        Assert.Equal((long)eServerError.ERR_USED_COUPON_CODE, Code(Reply(cb => Packet.Coupon(m_app.UIdx, m_app.AdmitCode, "WELCOME", m_app.gameObject, cb))));
        Assert.Equal((long)eServerError.ERR_INVALID_COUPON_CODE, Code(Reply(cb => Packet.Coupon(m_app.UIdx, m_app.AdmitCode, "nothing", m_app.gameObject, cb))));
    }

    [Fact]
    public void SharesPayTheirRowUpToTheDailyLimit()
    {
        // The first three shares each pay a gift.
        for (int share = 0; share < 3; share++)
            Assert.Equal(1L, Reply(cb => Packet.ShareSns(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isGift"]);
        // The fourth share gives nothing.
        Assert.Equal(0L, Reply(cb => Packet.ShareSns(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isGift"]);
        // The gifts grow by row: 100, 200, 300.
        Assert.Equal(new[] { 100, 200, 300 }, Gifts().Select(g => g.item_count));

        IDictionary count = Reply(cb => Packet.ShareCount(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.Equal(3L, count["count"]);
        // Backdating the last share to yesterday resets the count to 0.
        VirtualLogUserSNSShareDB.get().updated = DateTime.Today.AddDays(-1).ToString();
        Assert.Equal(0L, Reply(cb => Packet.ShareCount(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["count"]);
    }

    [Fact]
    public void StarterSupportPaysItsGoldAndCash()
    {
        IDictionary paid = Reply(cb => Packet.StarterSupport(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        // 1000 + 3000 gold, and 10 + 30 cash.
        Assert.Equal(4000L, paid["gold"]);
        Assert.Equal(40L, paid["cash"]);
    }

    [Fact]
    public void TheStarterGiftIsTakenOnceAndTheStatusSaysSo()
    {
        IDictionary status = Reply(cb => Packet.StarterGiftStatus(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.False((bool)status["isReceive"]);
        // The cooldown ends about 24 hours from now; the range allows for time passing during the
        // test.
        Assert.InRange(new DateTime((long)status["coolTimeTick"]) - DateTime.Now, TimeSpan.FromHours(23.9), TimeSpan.FromHours(24));

        Assert.Equal(1L, Reply(cb => Packet.GetStarterGiftItem(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isGift"]);
        // The starter gift is a fish line sent to the gift box.
        Assert.Equal("fish_line", Gifts().Single().item_type);
        Assert.True((bool)Reply(cb => Packet.StarterGiftStatus(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isReceive"]);
        Assert.Equal((long)eServerError.ERR_REWARD_ALREADY_PAID, Code(Reply(cb => Packet.GetStarterGiftItem(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
    }

    [Fact]
    public void TheUpgradeBonusIsTakenOnceAndDoubledByAnAd()
    {
        IDictionary bonus = Reply(cb => Packet.UpgradeBonusGet(m_app.UIdx, m_app.AdmitCode, true, m_app.gameObject, cb));
        // With the ad the bonus is 4000, bringing the 1000 start to 5000.
        Assert.Equal(4000L, bonus["rewardGold"]);
        Assert.Equal(5000L, bonus["gold"]);
        // FishingCount reports that the bonus has been taken.
        Assert.True((bool)Reply(cb => Packet.FishingCount(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isRecv"]);

        Assert.Equal((long)eServerError.ERR_REWARD_ALREADY_PAID, Code(Reply(cb => Packet.UpgradeBonusGet(m_app.UIdx, m_app.AdmitCode, false, m_app.gameObject, cb))));
    }

    [Fact]
    public void ARankingRewardPaysItsItems()
    {
        var items = new CS_RankingRewardItems();
        items.items.Add(new CS_RankingRewardItems.Item { itemType = "c", itemCount = 7 });
        items.items.Add(new CS_RankingRewardItems.Item { itemType = "h", itemCount = 2 });

        IDictionary paid = Reply(cb => Packet.RankingReward(m_app.UIdx, m_app.AdmitCode, items, m_app.gameObject, cb));

        // "c" adds cash, 10 + 7 = 17, and "h" adds hooks, 30 + 2 = 32.
        Assert.Equal(17L, paid["cash"]);
        Assert.Equal(32L, paid["hook"]);
    }

    [Fact]
    public void MessagesAndContestAnswerEmpty()
    {
        // Both requests only need to succeed; nothing in the reply is checked.
        Assert.Equal(1000L, Code(Reply(cb => Packet.Messages(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));
        Assert.Equal(1000L, Code(Reply(cb => Packet.ContestGo(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb))));
    }
}
