/*
 * Holds a user's main game stats, such as level, experience, hooks, gold, cash and VIP progress.
 * create takes the starting values from the level-1 table entry and from global table values, and
 * fixes the rest here. addItem adds a count to gold, cash or hooks, chosen by a one-letter type.
 */
#region

using System;

#endregion

[Serializable]
public class VirtualUserGameDB : VirtualDB
{
	public int level;
	public long exp;
	public long max_exp;
	public int hook;
	public int max_hook;
	public long gold;
	public int cash;
	public int bag_size;
	public int friend_count;
	public int vip_level;
	public long vip_exp;
	public long vip_max_exp;
	public long auto_count;
	public long max_auto_count;
	public long retry_count;
	public int tutorial_step;
	public int diff_time;
	public string hook_charged_time;
	public int entered_map_idx;
	public int isLastFishing;
	public long remove_ads;
	public long totalCaughtFishCount;
	public long totalFishingCount;
	public long crossAppDailyOpenTime;
	public bool isRecvUpgradeBonus;

	public override string dbKey
	{
		get { return "UserGameDB"; }
	}

	public static VirtualUserGameDB create(int uidx)
	{
		var table_level = TableManager.Instance.GetGameLevel(1);
		var db = new VirtualUserGameDB();
		db.level = 1;
		db.exp = 0;
		db.max_exp = table_level.NeedExp;
		db.hook = TableManager.Instance.GetGlobalInt("init_hook");
		db.max_hook = TableManager.Instance.GetGlobalInt("max_hook");
		db.gold = TableManager.Instance.GetGlobalInt("init_gold");
		db.cash = TableManager.Instance.GetGlobalInt("init_cash");
		db.bag_size = 20;
		db.friend_count = 0;
		db.vip_level = 0;
		db.vip_max_exp = 0;
		db.auto_count = 0;
		db.max_auto_count = 0;
		db.retry_count = 999999;
		db.tutorial_step = 0;
		db.diff_time = 0;
		db.isLastFishing = 0;
		db.remove_ads = 0;
		// Stores the creation time as a string, whose format depends on the current culture.
		db.hook_charged_time = DateTime.Now.ToString();
		db.isRecvUpgradeBonus = false;
		create(db);

		return db;
	}

	/// <summary>
	/// Only "g", "c" and "h" change a value; any other type is ignored, and a negative itemCount
	/// subtracts.
	/// </summary>
	public void addItem(string itemType, int itemCount)
	{
		if ("g" == itemType)
		{
			gold += itemCount;
		}
		else if ("c" == itemType)
		{
			cash += itemCount;
		}
		else if ("h" == itemType)
		{
			hook += itemCount;
		}
	}

	public static VirtualUserGameDB get()
	{
		return get<VirtualUserGameDB>("UserGameDB");
	}
}
