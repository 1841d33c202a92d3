/*
 * Tests for entering maps, throwing, auto throws, selling and fishing counts. Throw sends
 * FishingThrow and Sell sends FishingSell; a sale needs a caught fish that has not been sold yet.
 * Tests set level, hooks, line stock and boosters directly on the virtual DBs before throwing. The
 * numbers imply a start of 1000 gold, 30 hooks and 10 fish line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zenderex.Network;

public class FishingTests : GameTest
{
    /// <summary>
    /// StartGame runs afresh for each test instance.
    /// </summary>
    readonly AppController m_app;

    public FishingTests()
    {
        m_app = StartGame();
    }

    /// <summary>
    /// Throws on a map with bait "p" by default. victory is the streak value the streak test
    /// raises.
    /// </summary>
    IDictionary Throw(long mapIdx, string fishBait = "p", long victory = 0) =>
        Reply(cb => Packet.FishingThrow(m_app.UIdx, m_app.AdmitCode, mapIdx, 1, 1, fishBait, "p", victory, m_app.gameObject, cb));

    IDictionary Sell(bool ad = false) => Reply(cb => Packet.FishingSell(m_app.UIdx, m_app.AdmitCode, ad, 1, m_app.gameObject, cb));

    /// <summary>
    /// The fish caught by a throw, as found under "fish" in the reply.
    /// </summary>
    static IDictionary Fish(IDictionary reply) => (IDictionary)reply["fish"];

    [Fact]
    public void FishingGoOpensTheHighestMapOfTheLevel()
    {
        // At level 1 only map 1 can be entered.
        Assert.Equal(1L, Reply(cb => Packet.FishingGo(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["canEnterMapIdx"]);

        VirtualUserGameDB.get().level = 5;
        IDictionary go = Reply(cb => Packet.FishingGo(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));
        // At level 5 map 3 becomes the highest enterable map, while the entered map stays at 1.
        Assert.Equal(3L, go["canEnterMapIdx"]);
        Assert.Equal(1L, go["enteredMapIdx"]);
    }

    [Fact]
    public void FishingGroundEntersOnlyAnOpenMap()
    {
        // 9 is no map, 2 is locked at level 1, and 101 is a closed event map.
        Assert.Equal((long)eServerError.ERR_MAP_NOT_EXIST, Code(Reply(cb => Packet.FishingGround(m_app.UIdx, m_app.AdmitCode, 9, m_app.gameObject, cb))));
        Assert.Equal((long)eServerError.ERR_MAP_IS_NOT_OPEN, Code(Reply(cb => Packet.FishingGround(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb))));
        Assert.Equal((long)eServerError.ERR_CAN_NOT_ENTER_MAP, Code(Reply(cb => Packet.FishingGround(m_app.UIdx, m_app.AdmitCode, 101, m_app.gameObject, cb))));

        VirtualUserGameDB.get().level = 3;
        Assert.Equal(2L, Reply(cb => Packet.FishingGround(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb))["map_idx"]);
        // Entering map 2 also records it as the entered map.
        Assert.Equal(2L, Reply(cb => Packet.EnteredMap(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["entered_map_idx"]);
    }

    [Fact]
    public void AThrowCatchesAFishOfTheMapThatSellsOnce()
    {
        IDictionary thrown = Throw(1);
        Assert.Equal(1000L, Code(thrown));
        Assert.Equal(1, TableManager.Instance.GetFish((long)Fish(thrown)["fish_idx"]).MapIdx);
        IDictionary equipped = (IDictionary)thrown["equipped"];
        // One throw uses one hook (30 → 29), one durability point of the rod and one fish line (10
        // → 9).
        Assert.Equal(29L, equipped["hook"]);
        Assert.Equal(99L, equipped["rod"]);
        Assert.Equal(9L, equipped["fish_line"]);
        // new_ is 1 for the first catch of this fish.
        Assert.Equal(1L, Fish(thrown)["new_"]);

        IDictionary sold = Sell();
        // Selling adds the fish's gold to the 1000 start.
        Assert.Equal(1000L + (long)Fish(thrown)["gold"], sold["gold"]);
        long exp = (long)Fish(thrown)["exp"];
        // With exp below 100 the user stays at level 1; otherwise the user reaches level 2 and
        // keeps the excess.
        Assert.Equal(exp < 100 ? new[] { 1L, exp } : new[] { 2L, exp - 100 }, new[] { (long)sold["level"], (long)sold["exp"] });   // level 1 needs 100
        // The fish was already sold, so no fish is set.
        Assert.Equal((long)eServerError.ERR_FISH_NST_SET, Code(Sell()));

        IDictionary caught = Reply(cb => Packet.CaughtFish(m_app.UIdx, m_app.AdmitCode, new List<long> { 1, 2 }, m_app.gameObject, cb));
        // Fish 1 is counted as caught once and fish 2 not at all.
        Assert.Equal(new long[] { 1, 0 }, ((IList)caught["caughtFish"]).Cast<IDictionary>().Select(c => (long)c["caughtCount"]));
        Assert.Equal(1L, Reply(cb => Packet.FishingCount(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["totalFishingCount"]);
        Assert.Equal(1L, Reply(cb => Packet.CaughtFishCount(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["totalCaughtFishCount"]);
    }

    [Fact]
    public void AnAutoThrowCatchesWithoutTheFishingFlag()
    {
        // Map 3 with "x" baits, a combination that catches only rare 4 or 5 fish.
        IDictionary auto = Reply(cb => Packet.FishingAuto(m_app.UIdx, m_app.AdmitCode, 3, 1, 1, "x", "x", 0, m_app.gameObject, cb));

        Assert.Equal(1000L, Code(auto));
        Assert.Contains(TableManager.Instance.GetFish((long)Fish(auto)["fish_idx"]).Rare, new[] { 4, 5 });
        // Auto throws leave isLastFishing at 0 but still set a fish to sell.
        Assert.Equal(0, VirtualUserGameDB.get().isLastFishing);
        Assert.Equal(1000L, Code(Sell()));
    }

    [Fact]
    public void FishingEndClearsTheFishingFlag()
    {
        Throw(1);
        Assert.Equal(1, VirtualUserGameDB.get().isLastFishing);

        Reply(cb => Packet.FishingEnd(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        Assert.Equal(0, VirtualUserGameDB.get().isLastFishing);
    }

    [Fact]
    public void AStreakAppointsTheRareOfItsGlobalWhereTheMapHasIt()
    {
        // Streaks of 5 and 10 both give a rare-2 fish of map 1, and each catch is sold so that the
        // next throw can run.
        foreach (long victory in new long[] { 5, 10 })
        {
            TBFish fish = TableManager.Instance.GetFish((long)Fish(Throw(1, victory: victory))["fish_idx"]);
            Assert.Equal((1, 2), (fish.MapIdx, fish.Rare));
            Sell();
        }
        // "x" bait on a normal throw is refused as an invalid grade.
        Assert.Equal((long)eServerError.ERR_INVALID_GRADE_TYPE, Code(Throw(1, fishBait: "x")));
    }

    [Fact]
    public void AThrowNeedsAHookAndEquippedLineAndHooksRecharge()
    {
        VirtualUserGameDB game = VirtualUserGameDB.get();
        game.hook = 0;
        // 301 seconds since the last charge is enough to regain one hook.
        game.hook_charged_time = DateTime.Now.AddSeconds(-301).ToString();
        Assert.Equal(1000L, Code(Throw(1)));
        // The recharged hook is spent by the throw, leaving 0.
        Assert.Equal(0, game.hook);

        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_HOOK, Code(Throw(1)));

        game.hook = 5;
        VirtualUserItemInventoryDB.get().items.Single(i => i.item_type == "fish_line").item_count = 0;
        Assert.Equal((long)eServerError.ERR_USER_FISH_LINE_NOT_ENOUGH, Code(Throw(1)));
        // Running out of line also takes the equipped mark off the fish line.
        Assert.Equal("n", VirtualUserItemInventoryDB.get().items.Single(i => i.item_type == "fish_line").equipped);
    }

    [Fact]
    public void AdAndGoldBoosterEachDoubleTheGoldAndLevelUpsOfferAGift()
    {
        long fishGold = (long)Fish(Throw(1))["gold"];
        // A gold booster active for the next hour.
        VirtualBoosterDB.get().expireGoldTick = DateTime.Now.AddHours(1).Ticks;
        // One exp short of level 2, so any catch levels up.
        VirtualUserGameDB.get().exp = 99;

        IDictionary sold = Sell(ad: true);

        // The ad and the booster each double the gold, so 4 × the fish's gold is added.
        Assert.Equal(1000L + 4 * fishGold, sold["gold"]);
        Assert.Equal(2L, sold["level"]);
        // Level 2 needs 250 exp, and the level-up also offers a gift.
        Assert.Equal(250L, sold["max_exp"]);
        Assert.Equal(1L, sold["isGift"]);
    }

    [Fact]
    public void CatchingEveryFishOfAMapRaisesItsFishBookAlert()
    {
        IEnumerable<long> FishBookAlerts() => ((IList)Reply(cb => Packet.FishingGo(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["fishBook"]).Cast<long>();
        var caught = new HashSet<long>();
        // The loop throws until all three map 1 fish have been caught, up to 300 throws, refilling
        // hooks and line each time so that neither runs out.
        for (int i = 0; i < 300 && caught.Count < 3; i++)
        {
            // No alert appears while the map's set is still incomplete.
            Assert.Empty(FishBookAlerts());
            VirtualUserGameDB.get().hook = 30;
            VirtualUserItemInventoryDB.get().items.Single(item => item.item_type == "fish_line").item_count = 10;
            IDictionary thrown = Throw(1);
            Assert.Equal(1L, TableManager.Instance.GetFish((long)Fish(thrown)["fish_idx"]).MapIdx);
            Assert.Equal(1000L, Code(Sell()));
            caught.Add((long)Fish(thrown)["fish_idx"]);
        }

        Assert.Equal(new long[] { 1, 2, 3 }, caught.OrderBy(fishIdx => fishIdx));
        // Once every fish of map 1 is caught, map 1 shows a fish book alert.
        Assert.Equal(new long[] { 1 }, FishBookAlerts());
    }
}
