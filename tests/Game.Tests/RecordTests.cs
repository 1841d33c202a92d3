/*
 * Tests the virtual records kept in PlayerPrefs. No StartGame runs here, so each test logs in
 * through LoginRecords itself. Restart drops every change that was not saved with saveUpdateDB.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RecordTests : GameTest
{
    [Fact]
    public void FirstLoginMakesEveryRecordFromTheTables()
    {
        LoginRecords();

        // Every key in VirtualDBKeys, except FishRareProbabilityDB, must exist after the first
        // login.
        foreach (string key in typeof(VirtualDBKeys).GetFields().Select(f => (string)f.GetValue(null)).Where(k => k != VirtualDBKeys.FishRareProbabilityDB))
            Assert.True(PlayerPrefs.HasKey(key), key);
        VirtualUserGameDB game = VirtualUserGameDB.get();
        Assert.Equal(1000, game.gold);
        Assert.Equal(100, game.max_exp);
        Assert.Equal(new[] { "fish_bait", "fish_line" }, VirtualUserItemInventoryDB.get().items.Select(i => i.item_type).OrderBy(t => t));
        Assert.Equal(new[] { "reel", "rod" }, VirtualUserToolInventoryDB.get().items.Select(i => i.item_type).OrderBy(t => t));
        Assert.Equal(100, VirtualUserToolInventoryDB.get().items[0].item_count);
        Assert.Equal(4, VirtualCommonDB.get().itemIdx);
    }

    [Fact]
    public void AChangeNotSavedIsLostOnRestart()
    {
        LoginRecords();
        VirtualUserGameDB.get().gold = 1;
        // update without saveUpdateDB, so Restart brings back the starting 1000 gold.
        VirtualDB.update(VirtualUserGameDB.get());

        Restart();

        Assert.Equal(1000, VirtualUserGameDB.get().gold);
    }

    [Fact]
    public void AGuestKeepsItsGuestNameOnEveryLogin()
    {
        // Three guest logins in a row keep the guest platform and name. A later google login
        // replaces the name and sets the platform id.
        for (int login = 0; login < 3; login++)
        {
            Restart();
            LoginRecords();
            Assert.Equal("guest", VirtualUserPlatformDB.get().platform);
            Assert.Equal("Guest", VirtualUserPlatformDB.get().pf_name);
        }

        Restart();
        LoginRecords("google", 77, "Ann");
        Assert.Equal("Ann", VirtualUserPlatformDB.get().pf_name);
        Assert.Equal(77, VirtualUserPlatformDB.get().platform_id);
    }

    [Fact]
    public void TodayGiftReservationHoldsTheCountFor48Hours()
    {
        LoginRecords();
        VirtualTodayGiftDB gift = VirtualTodayGiftDB.get();
        gift.recvTodayGiftCount = 2;
        gift.isReserved = true;
        // A reservation 47 hours old is inside 48 hours, so the count is kept. At 49 hours the
        // count resets to 0 and the reservation ends.
        gift.reserveDate = DateTime.Now.AddHours(-47).ToString();
        gift.checkReserve();
        Assert.Equal(2, gift.recvTodayGiftCount);

        gift.reserveDate = DateTime.Now.AddHours(-49).ToString();
        gift.checkReserve();
        Assert.Equal(0, gift.recvTodayGiftCount);
        Assert.False(gift.isReserved);

        // With no reservation active, checkReserve also clears a nonzero count.
        gift.recvTodayGiftCount = 1;
        gift.checkReserve();
        Assert.Equal(0, gift.recvTodayGiftCount);
    }

    [Fact]
    public void WeeklyFishesAreBuiltFromTheTableUntilNextMonday()
    {
        LoginRecords();
        VirtualWeeklyFishesDB weekly = VirtualWeeklyFishesDB.get();
        weekly.checkResetTick();

        Assert.Equal(new long[] { 1, 2, 3 }, weekly.weeklyFishes.Select(w => w.fish_idx));
        Assert.Equal(new long[] { 1, 1, 1 }, weekly.weeklyFishes.Select(w => (long)w.fish_grade));
        DateTime next = new DateTime(weekly.nextResetTick);
        Assert.Equal(DayOfWeek.Monday, next.DayOfWeek);
        // The next reset falls on a Monday between one and seven days after today.
        Assert.InRange((next - DateTime.Today).TotalDays, 1, 7);

        weekly.setStatus(1, 1, Global.eWeeklyFishesStatus.accomplished);
        weekly.checkResetTick();
        Assert.Equal(Global.eWeeklyFishesStatus.accomplished, weekly.getStatus(1, 1));

        // Moving the reset tick into the past makes the next check rebuild the week, so every
        // status returns to unaccomplished.
        weekly.nextResetTick = DateTime.Now.AddMinutes(-1).Ticks;
        weekly.checkResetTick();
        Assert.Equal(Global.eWeeklyFishesStatus.unaccomplished, weekly.getStatus(1, 1));
    }

    [Fact]
    public void LuckyBoxAdsCountRefillsOnANewDayAndNeverGoesBelowZero()
    {
        LoginRecords();
        VirtualLuckyBoxDB box = VirtualLuckyBoxDB.get();
        Assert.False(box.isFreeOpen());
        // Four uses against three free ads leave the count at 0, not -1.
        for (int i = 0; i < 4; i++)
            box.useAdsFreeCount();
        Assert.Equal(0, box.lastFreeAdsCount);
        Assert.False(box.isAdsOpen());

        // On the same day, checkData does not refill the ads count.
        box.checkData();
        Assert.Equal(0, box.lastFreeAdsCount);

        // A reset tick one day old counts as a new day, so the count refills to 3.
        box.freeAdsResetDateTick = DateTime.Now.AddDays(-1).Ticks;
        box.checkData();
        Assert.Equal(3, box.lastFreeAdsCount);
    }
}
