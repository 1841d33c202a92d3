/*
 * String keys naming each virtual database, including a group of log databases, plus getDBKeys,
 * which returns a fixed subset of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualDBKeys
{
	/// <summary>
	/// Each constant is what a VirtualDB subclass returns from dbKey and passes to get&lt;T&gt;.
	/// Changing a value changes which stored entry that subclass reads.
	/// </summary>
	public const string CommonDB = "CommonDB";

	public const string UserDB = "UserDB";
	public const string UserGameDB = "UserGameDB";
	public const string UserPlatformDB = "UserPlatformDB";
	public const string UserNotificationDB = "UserNotificationDB";
	public const string UserAquariumDB = "UserAquariumDB";
	public const string UserToolInventoryDB = "UserToolInventoryDB";
	public const string UserItemInventoryDB = "UserItemInventoryDB";
	public const string UserWaterTankDB = "UserWaterTankDB";
	public const string AttendanceEventDB = "AttendanceEventDB";
	public const string EventTimeEventDB = "EventTimeEventDB";
	public const string UserGiftBoxDB = "UserGiftBoxDB";
	public const string FishRareProbabilityDB = "FishRareProbabilityDB";
	public const string FishBookDB = "FishBookDB";
	public const string UserTotalPaymentClassDB = "UserTotalPaymentClassDB";
	public const string UserEvolutionMaterialDB = "UserEvolutionMaterialDB";
	public const string CouponDB = "CouponDB";
	public const string PackageDB = "PackageDB";
	public const string LuckyBoxDB = "LuckyBoxDB";
	public const string WeeklyFishesDB = "WeeklyFishesDB";
	public const string BoosterDB = "BoosterDB";
	public const string GoldenTimeDB = "GoldenTimeDB";
	public const string TodayGiftDB = "TodayGiftDB";
	public const string EventMapDB = "EventMapDB";
	public const string StarterGiftDB = "StarterGiftDB";

	// log
	public const string LogUserAttendanceRewardDB = "LogUserAttendanceRewardDB";
	public const string LogUserTutorialFinishRewardDB = "LogUserTutorialFinishRewardDB";
	public const string LogUserCaughtFishDB = "LogUserCaughtFishDB";
	public const string LogUserFishBookRewardDB = "LogUserFishBookRewardDB";
	public const string LogUserAdsRewardDB = "LogUserAdsRewardDB";
	public const string LogUserSNSShareDB = "LogUserSNSShareDB";
	public const string LogUserPaymentDB = "LogUserPaymentDB";

	/// <summary>
	/// Builds a new list on every call, so callers may change it freely. It holds thirteen keys:
	/// the eleven from UserDB through UserGiftBoxDB, and the attendance and tutorial reward logs.
	/// CommonDB, every key from FishRareProbabilityDB on, and the other five log keys are left out.
	/// </summary>
	public static List<string> getDBKeys()
	{
		List<string> list = new List<string>()
		{
			UserDB,
			UserGameDB,
			UserPlatformDB,
			UserNotificationDB,
			UserAquariumDB,
			UserToolInventoryDB,
			UserItemInventoryDB,
			UserWaterTankDB,
			AttendanceEventDB,
			EventTimeEventDB,
			UserGiftBoxDB,
			LogUserAttendanceRewardDB,
			LogUserTutorialFinishRewardDB,
		};

		return list;
	}
}
