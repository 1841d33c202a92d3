/*
 * Exercises the aquarium and water-tank packets against the virtual database. Each test starts a
 * game, seeds tank records directly with Keep, sends one Packet call through Reply, and checks
 * either the reply fields or the error number that Code returns. Lists inside a reply are read
 * through List. A new game here holds 1000 gold, as the sell tests assert, which the buy and
 * extend prices below are worked out from.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;
using Zenderex.Network;

public class AquariumTests : GameTest
{
    readonly AppController m_app;

    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own freshly started game.
    /// </summary>
    public AquariumTests()
    {
        m_app = StartGame();
    }

    /// <summary>
    /// Casts every entry of the list under key to a dictionary. A missing key or a non-list value
    /// throws instead of giving an empty array.
    /// </summary>
    static IDictionary[] List(IDictionary reply, string key) => ((IList)reply[key]).Cast<IDictionary>().ToArray();

    /// <summary>
    /// A kept fish, as a tank record holds it (no path of this version puts one there).
    /// </summary>
    static long Keep(long userAquariumIdx, long fishGradeIdx, DateTime maxDate)
    {
        VirtualUserWaterTankDB.WaterTank tank = VirtualUserWaterTankDB.createWaterTank();
        tank.user_aquarium_idx = userAquariumIdx;
        tank.fish_grade_idx = fishGradeIdx;
        // Stored in DateTime.ToString form, the same form the minimum-date test compares against.
        tank.max_date = maxDate.ToString();
        tank.deleted = "n";
        VirtualUserWaterTankDB.get().waterTanks.Add(tank);
        // Keeps cur_scale in step with the added record, since the sell test expects it to drop
        // back. Single throws unless exactly one user aquarium has this idx.
        VirtualUserAquariumDB.get().aquariums.Single(a => a.idx == userAquariumIdx).cur_scale++;
        return tank.idx;
    }

    [Fact]
    public void BuyingAnAquariumPaysItsPriceOnce()
    {
        IDictionary bought = Reply(cb => Packet.AquariumBuy(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb));
        // From 1000 gold, 200 left means aquarium 2 cost 800. The remaining 200 is then too little
        // for aquarium 3.
        Assert.Equal(200L, bought["gold"]);
        Assert.Equal(15L, List(bought, "aquariums").Single(a => (long)a["aquarium_idx"] == 2)["scale"]);

        Assert.Equal((long)eServerError.ERR_ALREADY_BOUGHT_AQUARIUM, Code(Reply(cb => Packet.AquariumBuy(m_app.UIdx, m_app.AdmitCode, 2, m_app.gameObject, cb))));
        Assert.Equal((long)eServerError.ERR_NOT_ENOUGH_CASH, Code(Reply(cb => Packet.AquariumBuy(m_app.UIdx, m_app.AdmitCode, 3, m_app.gameObject, cb))));
        Assert.Equal((long)eServerError.ERR_NOT_EXIST_AQUARIUM, Code(Reply(cb => Packet.AquariumBuy(m_app.UIdx, m_app.AdmitCode, 9, m_app.gameObject, cb))));
    }

    [Fact]
    public void AquariumsListsEachWithItsFullGrownFish()
    {
        Keep(1, 1, DateTime.Now.AddMinutes(-1));
        Keep(1, 2, DateTime.Now.AddHours(1));

        IDictionary reply = Reply(cb => Packet.Aquariums(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb));

        // Both kept fish count toward cur_scale. Only the grade 1 fish, whose max_date is a minute
        // past, counts as full grown.
        Assert.Equal(2L, List(reply, "aquariums").Single()["cur_scale"]);
        Assert.Equal(1L, List(reply, "max_fish").Single()["count"]);
    }

    [Fact]
    public void ExtendingGrowsAnAquariumUpToItsMaxScale()
    {
        IDictionary extended = Reply(cb => Packet.AquariumExtend(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb));
        // 1000 minus 500 here: one extension costs 500 and takes the scale to 15.
        Assert.Equal(500L, extended["gold"]);
        Assert.Equal(15L, List(extended, "aquariums").Single()["scale"]);

        // Forcing the scale to 20 makes the next extension fail.
        VirtualUserAquariumDB.get().aquariums[0].scale = 20;
        Assert.Equal((long)eServerError.ERR_CAN_NOT_EXTEND_AQUARIUM, Code(Reply(cb => Packet.AquariumExtend(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb))));
        Assert.Equal((long)eServerError.ERR_USER_AQUARIUM_NOT_EXIST, Code(Reply(cb => Packet.AquariumExtend(m_app.UIdx, m_app.AdmitCode, 7, m_app.gameObject, cb))));
    }

    [Fact]
    public void FishesListsOnlyTheAquariumsLiveFish()
    {
        // A max_date of exactly now is still listed. Aquarium 5 belongs to no one in this game.
        long kept = Keep(1, 1, DateTime.Now);

        Assert.Equal(kept, List(Reply(cb => Packet.WaterTankFishes(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb)), "fishes").Single()["idx"]);
        Assert.Equal((long)eServerError.ERR_USER_AQUARIUM_NOT_EXIST, Code(Reply(cb => Packet.WaterTankFishes(m_app.UIdx, m_app.AdmitCode, 5, m_app.gameObject, cb))));
    }

    [Fact]
    public void SellingAKeptFishPaysItsGradeGoldOnce()
    {
        // The grade 9 fish is still growing for an hour, yet it sells. The gold paid is that
        // grade's Gold from the table.
        long kept = Keep(1, 9, DateTime.Now.AddHours(1));

        IDictionary sold = Reply(cb => Packet.WaterTankFishSell(m_app.UIdx, m_app.AdmitCode, kept, m_app.gameObject, cb));

        Assert.Equal(1000L + TableManager.Instance.GetFishGrade(9).Gold, sold["gold"]);
        Assert.Empty(List(sold, "fishes"));
        // Keep raised cur_scale to 1, and the sale brings it back to 0.
        Assert.Equal(0, VirtualUserAquariumDB.get().aquariums[0].cur_scale);
        Assert.Equal((long)eServerError.ERR_USER_FISH_NOT_EXIST, Code(Reply(cb => Packet.WaterTankFishSell(m_app.UIdx, m_app.AdmitCode, kept, m_app.gameObject, cb))));
    }

    [Fact]
    public void SellMaxSellsOnlyTheFullGrownFish()
    {
        Keep(1, 1, DateTime.Now.AddMinutes(-1));
        long growing = Keep(1, 2, DateTime.Now.AddHours(1));

        IDictionary sold = Reply(cb => Packet.WaterTankFishSellMax(m_app.UIdx, m_app.AdmitCode, 1, m_app.gameObject, cb));

        // Only grade 1's gold is paid. The still-growing grade 2 fish remains as the single fish
        // listed.
        Assert.Equal(1000L + TableManager.Instance.GetFishGrade(1).Gold, sold["gold"]);
        Assert.Equal(growing, List(sold, "fishes").Single()["idx"]);
    }

    [Fact]
    public void MinimumMaxDateIsTheFirstFishToGrowUp()
    {
        // With no tanks the reply holds an empty string under this key rather than leaving the key
        // out.
        Assert.Equal("", Reply(cb => Packet.MinimumMaxDateByWaterTanks(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["minimumMaxDateByWaterTanks"]);
        DateTime first = DateTime.Now.AddHours(1);
        Keep(1, 1, first.AddHours(2));
        // The earlier date is added last, so the reply has to pick the earliest max_date rather
        // than the latest added.
        Keep(1, 2, first);

        Assert.Equal(first.ToString(), Reply(cb => Packet.MinimumMaxDateByWaterTanks(m_app.UIdx, m_app.AdmitCode, m_app.gameObject, cb))["minimumMaxDateByWaterTanks"]);
    }
}
