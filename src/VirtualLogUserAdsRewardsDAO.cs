/*
 * Tells whether each ad reward (cash, gold, hook, roulette, free gift and each promoted game) can
 * be taken now. It reads that reward's stored next-date string from VirtualLogUserAdsRewardDB and
 * compares it with the clock through isPassed; the read methods return the raw strings.
 * setNextMoreGamesDate is the only writer here.
 */
#region

using System;

#endregion

/// <summary>
/// When each ad reward may next be watched, from VirtualLogUserAdsRewardDB.
/// </summary>
public class VirtualLogUserAdsRewardsDAO
{
	public bool isEnableCashDate()
	{
		return isPassed(VirtualLogUserAdsRewardDB.get().nextCashDate);
	}

	public bool isEnableGoldDate()
	{
		return isPassed(VirtualLogUserAdsRewardDB.get().nextGoldDate);
	}

	public bool isEnableHookDate()
	{
		return isPassed(VirtualLogUserAdsRewardDB.get().nextHookDate);
	}

	public bool isEnableRouletteDate()
	{
		return isPassed(VirtualLogUserAdsRewardDB.get().nextRouletteDate);
	}

	public string readNextGoldDate()
	{
		return VirtualLogUserAdsRewardDB.get().nextGoldDate;
	}

	public string readNextHookDate()
	{
		return VirtualLogUserAdsRewardDB.get().nextHookDate;
	}

	public string readNextCashDate()
	{
		return VirtualLogUserAdsRewardDB.get().nextCashDate;
	}

	public string readNextRouletteDate()
	{
		return VirtualLogUserAdsRewardDB.get().nextRouletteDate;
	}

	/// <summary>
	/// 1 once the free gift's date has come, else 0.
	/// </summary>
	public void refreshFreeGiftDateIfActive(out int active)
	{
		active = isPassed(VirtualLogUserAdsRewardDB.get().nextFreeGiftDate) ? 1 : 0;
	}

	public bool isEnableMoreGamesDate(long idx)
	{
		VirtualLogUserAdsRewardDB.MoreGames game = findMoreGames(idx);
		// A game idx with no entry counts as not ready rather than failing.
		return null != game && isPassed(game.nextDate);
	}

	/// <summary>
	/// The promoted game's reward opens again a day from now; returns that date.
	/// </summary>
	public string setNextMoreGamesDate(long idx)
	{
		VirtualLogUserAdsRewardDB db = VirtualLogUserAdsRewardDB.get();
		VirtualLogUserAdsRewardDB.MoreGames game = findMoreGames(idx);
		// An idx with no entry leaves game null here, so this needs an idx that exists.
		game.nextDate = DateTime.Now.AddDays(1).ToString();
		// Saves the whole record, not only this entry.
		VirtualDB.update(db);

		return game.nextDate;
	}

	private VirtualLogUserAdsRewardDB.MoreGames findMoreGames(long idx)
	{
		return VirtualLogUserAdsRewardDB.get().moreGames.Find(game => game.idx == idx);
	}

	private bool isPassed(string date)
	{
		// A null or empty date means no wait was ever set, so the reward is open. A date an hour
		// ago also gives true. DateTime.Parse reads the same culture format that DateTime.ToString
		// wrote.
		return string.IsNullOrEmpty(date) || DateTime.Parse(date) <= DateTime.Now;
	}
}
