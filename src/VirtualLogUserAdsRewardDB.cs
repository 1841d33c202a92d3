#region

using System;
using System.Collections.Generic;

#endregion

/// <summary>
/// When each ad reward may next be watched, as date strings, and the same per promoted game.
/// </summary>
[Serializable]
public class VirtualLogUserAdsRewardDB : VirtualDB
{
	public string nextGoldDate;
	public string nextHookDate;
	public string nextCashDate;
	public string nextRouletteDate;
	public string nextFreeGiftDate;
	public List<MoreGames> moreGames;

	public override string dbKey
	{
		get { return VirtualDBKeys.LogUserAdsRewardDB; }
	}

	public static VirtualLogUserAdsRewardDB create(int uidx)
	{
		var db = new VirtualLogUserAdsRewardDB();
		string now = DateTime.Now.ToString();
		db.nextGoldDate = now;
		db.nextHookDate = now;
		db.nextCashDate = now;
		db.nextRouletteDate = now;
		db.nextFreeGiftDate = now;
		db.createMoreGames();
		create(db);

		return db;
	}

	public static VirtualLogUserAdsRewardDB get()
	{
		return get<VirtualLogUserAdsRewardDB>(VirtualDBKeys.LogUserAdsRewardDB);
	}

	/// <summary>
	/// One entry per promoted game, each open from now.
	/// </summary>
	public void createMoreGames()
	{
		moreGames = new List<MoreGames>();
		foreach (eMoreGames game in Enum.GetValues(typeof(eMoreGames)))
		{
			if (eMoreGames.None == game)
			{
				continue;
			}

			moreGames.Add(new MoreGames { idx = (int) game, nextDate = DateTime.Now.ToString() });
		}
	}

	[Serializable]
	public class MoreGames
	{
		public int idx;
		public string nextDate;
	}
}
