/*
 * Tracks a user's lucky box state: how many ad-based opens remain today, when that count was last
 * reset, and when the next free open is available, with times kept as DateTime ticks. checkData
 * resets the ad count once the local calendar date changes. isFreeOpen and isAdsOpen answer from
 * the stored fields, while setNextFreeOpenDate and useAdsFreeCount change them and call update.
 */
#region

using System;
using UnityEngine;

#endregion

[Serializable]
public class VirtualLuckyBoxDB : VirtualDB
{
	public int lastFreeAdsCount;
	public long freeAdsResetDateTick;
	public long nextFreeOpenDateTick;

	public override string dbKey
	{
		get { return "LuckyBoxDB"; }
	}

	public static VirtualLuckyBoxDB create(int uidx)
	{
		var db = new VirtualLuckyBoxDB();
		db.lastFreeAdsCount = TableManager.Instance.GetGlobalInt("luckybox_free_ads_count");
		db.freeAdsResetDateTick = DateTime.Now.Ticks;
		db.setNextFreeOpenDate();
		create(db);

		return db;
	}

	public static VirtualLuckyBoxDB get()
	{
		return get<VirtualLuckyBoxDB>("LuckyBoxDB");
	}

	public void checkData()
	{
		checkResetAdsCount();
	}

	private void checkFreeOpenDate()
	{
		var nextFreeOpenDate = new DateTime(nextFreeOpenDateTick);
		if (nextFreeOpenDate <= DateTime.Now)
		{
			setNextFreeOpenDate();
		}
	}

	private void checkResetAdsCount()
	{
		// Compares calendar dates, not elapsed time: a count last reset at 23:59 is reset again at
		// 00:00 the next day.
		var resetDate = new DateTime(freeAdsResetDateTick).Date;
		var today = DateTime.Now.Date;
		if (resetDate != today)
		{
			freeAdsResetDateTick = DateTime.Now.Ticks;
			lastFreeAdsCount = TableManager.Instance.GetGlobalInt("luckybox_free_ads_count");
			update(this);
		}
	}

	public bool isFreeOpen()
	{
		var nextFreeOpenDate = new DateTime(nextFreeOpenDateTick);
		return nextFreeOpenDate <= DateTime.Now;
	}

	public bool isAdsOpen()
	{
		return 0 < lastFreeAdsCount;
	}

	public void setNextFreeOpenDate()
	{
		var interval = TableManager.Instance.GetGlobalInt("luckybox_free_open_interval");
		nextFreeOpenDateTick = DateTime.Now.AddSeconds(interval).Ticks;
		update(this);
	}

	public void useAdsFreeCount()
	{
		// Clamped at zero, so calling this with no opens left keeps the count at 0.
		lastFreeAdsCount = Mathf.Max(0, lastFreeAdsCount - 1);
		update(this);
	}
}
