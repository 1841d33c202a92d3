/*
 * Tests for the fish book, event maps, the golden time and weekly fish missions. Catches are
 * written straight into the caught-fish log, and other state is seeded by editing the virtual DB
 * singletons. The reply dictionaries are then checked, often twice, to show that a reward or alert
 * is handed out only once.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using Zenderex.Network;

public class CollectionEventTests : GameTest
{
    /// <summary>
    /// StartGame runs for each test because xUnit makes a new instance per test.
    /// </summary>
    readonly AppController m_app;

    public CollectionEventTests()
    {
        m_app = StartGame();
    }

    /// <summary>
    /// A sold catch, logged as FishingSell logs it.
    /// </summary>
    static void Caught(long fishIdx, int grade, int mapIdx = 1) =>
        new VirtualLogUserCaughtFishesDAO().addCaughtFish(0, new SC_FishingThrow.Fish { fish_idx = fishIdx, grade = grade, fish_grade_idx = (fishIdx - 1) * 7 + grade, map_idx = mapIdx });

    [Fact]
    public void TheFishBookCountsEachMapsFishAndClearsItsAlerts()
    {
        // Fish 1 is caught twice at different grades, and fish 2 once.
        Caught(1, 1);
        Caught(1, 2);
        Caught(2, 1);
        VirtualFishBookDB.get().newMapIdx.Add(1);

        IDictionary book = Reply(cb => Packet.FishBook(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        // The count for the map is 2, distinct fish rather than 3 catches.
        Assert.Equal(2L, ((IList)book["fish_count"]).Cast<IDictionary>().Single()["fish_count"]);
        // The alert for map 1 is reported once and cleared by that read, so the next FishBook
        // reply lists no alerts.
        Assert.Equal(new long[] { 1 }, ((IList)book["fish_book"]).Cast<long>());
        Assert.Empty((IList)Reply(cb => Packet.FishBook(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["fish_book"]);
    }

    [Fact]
    public void TheFishBookMapListsItsCatchesAndRewards()
    {
        Caught(3, 1);
        // A reward row for book 1 grade 1 is stored as already paid.
        VirtualLogUserFishBookRewardDB.get().fishBookRewards.Add(new VirtualLogUserFishBookRewardDB.FishBookReward { fish_book_idx = 1, grade = 1 });

        IDictionary map = Reply(cb => Packet.FishBookMap(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb));

        Assert.Equal(3L, ((IList)map["fishes"]).Cast<IDictionary>().Single()["fish_idx"]);
        Assert.Equal(1L, ((IList)map["rewards"]).Cast<IDictionary>().Single()["fish_book_idx"]);
        // Map 2 has no reward rows, so the row added above belongs only to map 1.
        Assert.Empty((IList)Reply(cb => Packet.FishBookMap(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb))["rewards"]);
    }

    [Fact]
    public void AFishBookRewardNeedsEveryFishAtItsGradeAndIsTakenOnce()
    {
        // Fish 1 and 2 at grade 2, but fish 3 is still missing from book 1.
        Caught(1, 2);
        Caught(2, 2);
        Assert.Equal((long)eServerError.ERR_CAN_NOT_REWARD, Code(Reply(cb => Packet.FishBookReward(m_app.UIdx, m_app.AdmitCode, 1, 2, m_app.gameObject, cb))));

        Caught(3, 1);
        // Even with fish 3 caught, it is only at grade 1, so grade 2 stays refused.
        Assert.Equal((long)eServerError.ERR_CAN_NOT_REWARD, Code(Reply(cb => Packet.FishBookReward(m_app.UIdx, m_app.AdmitCode, 1, 2, m_app.gameObject, cb))));
        // Grade 1 pays, so the grade 2 catches of fish 1 and 2 also count toward grade 1.
        IDictionary paid = Reply(cb => Packet.FishBookReward(m_app.UIdx, m_app.AdmitCode, 1, 1, m_app.gameObject, cb));
        Assert.Equal(500L, paid["reward_count"]);
        // The 500 reward goes into the gift box as a single entry.
        Assert.Equal(500, VirtualUserGiftBoxDB.get().giftBoxes.Single().item_count);

        Assert.Equal((long)eServerError.ERR_REWARD_ALREADY_PAID, Code(Reply(cb => Packet.FishBookReward(m_app.UIdx, m_app.AdmitCode, 1, 1, m_app.gameObject, cb))));
        // Book 9 does not exist.
        Assert.Equal((long)eServerError.ERR_NOT_EXIST_FISH_DOCUMENT, Code(Reply(cb => Packet.FishBookReward(m_app.UIdx, m_app.AdmitCode, 9, 1, m_app.gameObject, cb))));
    }

    [Fact]
    public void AnEventMapOpensForItsGoldAndClosesAfterItsTime()
    {
        // Event map 101 starts closed.
        Assert.False((bool)Reply(cb => Packet.EventMapStatus(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb))["isOpen"]);
        VirtualUserGameDB.get().gold = 499;
        // Opening costs 500, so 499 is too little.
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_GOLD, Code(Reply(cb => Packet.EventMapOpen(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb))));

        VirtualUserGameDB.get().gold = 600;
        // 600 − 500 leaves the 100 reported.
        Assert.Equal(100L, Reply(cb => Packet.EventMapOpen(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb))["gold"]);
        IDictionary status = Reply(cb => Packet.EventMapStatus(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb));
        Assert.True((bool)status["isOpen"]);
        // The map stays open for 30 minutes; the range allows for time passing during the test.
        Assert.InRange(new DateTime((long)status["closeTick"]) - DateTime.Now, TimeSpan.FromMinutes(29), TimeSpan.FromMinutes(30));
        // Once open, map 101 can be entered, although FishingTests shows it refused while closed.
        Assert.Equal(101L, Reply(cb => Packet.FishingGround(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb))["map_idx"]);
        // Map 5 is not an event map.
        Assert.Equal((long)eServerError.ERR_INVALID_PARAMS, Code(Reply(cb => Packet.EventMapOpen(m_app.UIdx, m_app.AdmitCode, 5, m_app.gameObject, cb))));
    }

    [Fact]
    public void AnEventMapTheSaveDoesNotListStaysShutAndKeepsTheGold()
    {
        // A save whose event-map list is empty.
        UnityEngine.PlayerPrefs.SetString(VirtualDBKeys.EventMapDB, "{\"m_infos\":[]}");
        UnityEngine.PlayerPrefs.Save();
        // Restart has to come before StartGame so that the new game reads the edited save rather
        // than the state already loaded.
        Restart();
        AppController app = StartGame();

        Assert.Equal((long)eServerError.ERR_MAP_NOT_EXIST, Code(Reply(cb => Packet.EventMapOpen(app.UIdx, app.AdmitCode, 101, app.gameObject, cb))));
        // The refusal happens before any gold is taken, so the starting 1000 is untouched.
        Assert.Equal(1000, VirtualUserGameDB.get().gold);
    }

    [Fact]
    public void CloseCheckClosesAnOpenEventMapOncePastItsTime()
    {
        // Map 101 is opened with -1 so that the close check below finds it already past its time.
        VirtualEventMapDB.get().setOpen(101, -1);

        // The check both reports the close and closes the map, as the status below shows.
        Assert.True((bool)Reply(cb => Packet.EventMapCloseCheck(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb))["isClose"]);
        Assert.False((bool)Reply(cb => Packet.EventMapStatus(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb))["isOpen"]);
        // Map 1 was never opened as an event map, so there is nothing to close.
        Assert.False((bool)Reply(cb => Packet.EventMapCloseCheck(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb))["isClose"]);
    }

    [Fact]
    public void TheGoldenTimeShowsItsPeriodAndGivesItsItemOnce()
    {
        IDictionary tick = Reply(cb => Packet.GoldenTimeActiveTick(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        Assert.False((bool)tick["isReceived"]);
        // goldenTimeIdx names a row of the golden time table.
        Assert.NotNull(TableManager.Instance.getGoldenTime((long)tick["goldenTimeIdx"]));

        Assert.Equal(1L, Reply(cb => Packet.GoldenTimeAcquireItem(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isGift"]);
        // The item goes to the gift box, not straight to the bag.
        Assert.Single(VirtualUserGiftBoxDB.get().giftBoxes);
        Assert.Equal((long)eServerError.ERR_REWARD_ALREADY_PAID, Code(Reply(cb => Packet.GoldenTimeAcquireItem(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))));

        // Moving the active tick two hours back puts it in another period, and the earlier receipt
        // no longer counts.
        VirtualGoldenTimeDB.get().activeTick = DateTime.Now.AddHours(-2).Ticks;
        Assert.False((bool)Reply(cb => Packet.GoldenTimeActiveTick(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["isReceived"]);
    }

    [Fact]
    public void TheWeeklyListShowsThisWeeksMissions()
    {
        IDictionary list = Reply(cb => Packet.WeeklyFishesList(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        // This week's missions are fish 1, 2 and 3, in that order.
        Assert.Equal(new long[] { 1, 2, 3 }, ((IList)list["weeklyFishes"]).Cast<IDictionary>().Select(f => (long)f["fish_idx"]));
    }

    [Fact]
    public void AWeeklyFishIsAccomplishedByACatchThenRewardedOnce()
    {
        // The list is fetched before the register and reward calls.
        Reply(cb => Packet.WeeklyFishesList(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        // Fish 2 has not been caught yet, so registering fails, and the reward is refused too.
        Assert.Equal((long)eServerError.ERR_USER_FISH_NOT_EXIST, Code(Reply(cb => Packet.WeeklyFishesRegist(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, 2, 1, cb))));
        Assert.Equal((long)eServerError.ERR_CAN_NOT_REWARD, Code(Reply(cb => Packet.WeeklyFishesReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, 2, 1, cb))));

        // A catch of fish 2 at grade 3 is enough to accomplish the mission.
        Caught(2, 3);
        Assert.Equal((long)Global.eWeeklyFishesStatus.accomplished, Reply(cb => Packet.WeeklyFishesRegist(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, 2, 1, cb))["status"]);
        IDictionary paid = Reply(cb => Packet.WeeklyFishesReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, 2, 1, cb));
        // The reward pays 20 cash and moves the mission to rewardCompleted, so a second claim is
        // refused.
        Assert.Equal(20L, paid["cash"]);
        Assert.Equal((long)Global.eWeeklyFishesStatus.rewardCompleted, paid["status"]);
        Assert.Equal((long)eServerError.ERR_CAN_NOT_REWARD, Code(Reply(cb => Packet.WeeklyFishesReward(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, 2, 1, cb))));
    }
}
