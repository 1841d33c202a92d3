#region

using System;
using System.Collections.Generic;
using UnityEngine;

#endregion

/// <summary>
/// Holds one record per key. A record is read from PlayerPrefs (JsonUtility) on first use and kept,
/// so every get returns the same instance; update queues its key and saveUpdateDB writes the queued
/// records out.
/// </summary>
public class VirtualDBManager : SA_NonMonoSingleton<VirtualDBManager>
{
	private readonly Dictionary<string, VirtualDB> m_dbs = new Dictionary<string, VirtualDB>();
	private readonly List<string> m_updateKeys = new List<string>();

	public void createDB(VirtualDB db)
	{
		m_dbs[db.dbKey] = db;
		addUpdateDB(db.dbKey);
	}

	/// <summary>
	/// A key may be queued before its record is created in the same call.
	/// </summary>
	public void addUpdateDB(string key)
	{
		if (false == m_updateKeys.Contains(key))
		{
			m_updateKeys.Add(key);
		}
	}

	/// <summary>
	/// Null when the record was never created.
	/// </summary>
	public T getDB<T>(string key) where T : VirtualDB
	{
		VirtualDB db;
		if (m_dbs.TryGetValue(key, out db))
		{
			return (T) db;
		}

		if (false == PlayerPrefs.HasKey(key))
		{
			return null;
		}

		T loaded = JsonUtility.FromJson<T>(PlayerPrefs.GetString(key));
		loaded.loadDone();
		m_dbs[key] = loaded;

		return loaded;
	}

	/// <summary>
	/// Writes every queued record to PlayerPrefs.
	/// </summary>
	public void saveUpdateDB()
	{
		if (0 == m_updateKeys.Count)
		{
			return;
		}

		foreach (string key in m_updateKeys)
		{
			VirtualDB db;
			if (m_dbs.TryGetValue(key, out db))
			{
				PlayerPrefs.SetString(key, JsonUtility.ToJson(db));
			}
		}

		m_updateKeys.Clear();
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Runs on every login: loads each record or creates it. CommonDB comes first, because other
	/// records draw its counters when they are created; each key is checked on its own, since an
	/// older save lacks newer records.
	/// </summary>
	public void getAllDB(int uidx, string lang, string platformData, int platform_id, string pf_name, string pf_img)
	{
		loadOrCreate(VirtualDBKeys.CommonDB, () => VirtualCommonDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserDB, () => VirtualUserDB.create(uidx, lang));
		loadOrCreate(VirtualDBKeys.UserNotificationDB, () => VirtualUserNotificationDB.create(uidx, lang));
		loadOrCreate(VirtualDBKeys.UserPlatformDB, () => VirtualUserPlatformDB.create(uidx));
		VirtualUserPlatformDB.get().setPlatform(platformData, platform_id, pf_name, pf_img);

		loadOrCreate(VirtualDBKeys.UserGameDB, () => VirtualUserGameDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserAquariumDB, () => VirtualUserAquariumDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserToolInventoryDB, () => VirtualUserToolInventoryDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserItemInventoryDB, () => VirtualUserItemInventoryDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserWaterTankDB, () => VirtualUserWaterTankDB.create(uidx));
		loadOrCreate(VirtualDBKeys.AttendanceEventDB, () => VirtualAttendanceEventDB.create(uidx));
		loadOrCreate(VirtualDBKeys.EventTimeEventDB, () => VirtualEventTimeEventDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserGiftBoxDB, () => VirtualUserGiftBoxDB.create(uidx));
		loadOrCreate(VirtualDBKeys.FishBookDB, () => VirtualFishBookDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserTotalPaymentClassDB, () => VirtualUserTotalPaymentClassDB.create(uidx));
		loadOrCreate(VirtualDBKeys.UserEvolutionMaterialDB, () => VirtualUserEvolutionMaterialDB.create(uidx));
		loadOrCreate(VirtualDBKeys.CouponDB, () => VirtualCouponDB.create(uidx));
		loadOrCreate(VirtualDBKeys.PackageDB, () => VirtualPackageDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LuckyBoxDB, () => VirtualLuckyBoxDB.create(uidx));
		loadOrCreate(VirtualDBKeys.WeeklyFishesDB, () => VirtualWeeklyFishesDB.create(uidx));
		loadOrCreate(VirtualDBKeys.BoosterDB, () => VirtualBoosterDB.create(uidx));
		loadOrCreate(VirtualDBKeys.GoldenTimeDB, () => VirtualGoldenTimeDB.create(uidx));
		loadOrCreate(VirtualDBKeys.TodayGiftDB, () => VirtualTodayGiftDB.create(uidx));
		loadOrCreate(VirtualDBKeys.EventMapDB, () => VirtualEventMapDB.create(uidx));
		loadOrCreate(VirtualDBKeys.StarterGiftDB, () => VirtualStarterGiftDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LogUserAttendanceRewardDB, () => VirtualLogUserAttendanceRewardDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LogUserTutorialFinishRewardDB, () => VirtualLogUserTutorialFinishRewardDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LogUserCaughtFishDB, () => VirtualLogUserCaughtFishDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LogUserFishBookRewardDB, () => VirtualLogUserFishBookRewardDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LogUserAdsRewardDB, () => VirtualLogUserAdsRewardDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LogUserSNSShareDB, () => VirtualLogUserSNSShareDB.create(uidx));
		loadOrCreate(VirtualDBKeys.LogUserPaymentDB, () => VirtualLogUserPaymentDB.create(uidx));
	}

	private void loadOrCreate<T>(string key, Func<T> create) where T : VirtualDB
	{
		if (null == getDB<T>(key))
		{
			create();
		}
	}

	public long makeAquariumIdx()
	{
		return VirtualCommonDB.get().makeAquariumIdx();
	}

	public long makeWaterTankIdx()
	{
		return VirtualCommonDB.get().makeWaterTankIdx();
	}

	public long makeItemIdx()
	{
		return VirtualCommonDB.get().makeItemIdx();
	}

	public long makeGiftIdx()
	{
		return VirtualCommonDB.get().makeGiftIdx();
	}
}
