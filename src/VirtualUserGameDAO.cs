#region

using System;
using System.Collections.Generic;

#endregion

/// <summary>
/// The player's game record (level, currencies, counters) as the handlers read and change it.
/// </summary>
public class VirtualUserGameDAO
{
	/// <summary>
	/// The record, with the hooks recharged: one for each hook_charge_time seconds since
	/// hook_charged_time, up to max_hook.
	/// </summary>
	public VirtualUserGameDB readUserGame(int uidx)
	{
		VirtualUserGameDB game = VirtualUserGameDB.get();
		if (game.hook >= game.max_hook)
		{
			return game;
		}

		int chargeSeconds = TableManager.Instance.GetGlobalInt("hook_charge_time");
		DateTime charged = DateTime.Parse(game.hook_charged_time);
		int charges = (int) ((DateTime.Now - charged).TotalSeconds / chargeSeconds);
		if (0 < charges)
		{
			game.hook = Math.Min(game.max_hook, game.hook + charges);
			game.hook_charged_time = charged.AddSeconds(charges * chargeSeconds).ToString();
			VirtualDB.update(game);
		}

		return game;
	}

	/// <summary>
	/// Pays the promoted-game reward of the global table (more_games_reward_type, _count).
	/// </summary>
	public void receiveMoreGamesReward(int uidx, out long rewardCount, out string rewardType, out eServerError error)
	{
		rewardType = TableManager.Instance.GetGlobalStr("more_games_reward_type");
		rewardCount = TableManager.Instance.GetGlobalInt("more_games_reward_count");

		VirtualUserGameDB game = readUserGame(uidx);
		game.addItem(rewardType, (int) rewardCount);
		VirtualDB.update(game);

		error = eServerError.ERR_NONE;
	}

	/// <summary>
	/// Adds bag_extend_size slots for bag_extend_price ("type|price"), up to bag_max_size; returns
	/// the new size.
	/// </summary>
	public int extendBagSize(int uidx, out eServerError error)
	{
		VirtualUserGameDB game = readUserGame(uidx);
		int maxSize = TableManager.Instance.GetGlobalInt("bag_max_size");
		if (game.bag_size >= maxSize)
		{
			error = eServerError.ERR_CAN_NOT_MORE_EXTEND_BAG_SIZE;
			return game.bag_size;
		}

		string[] price = TableManager.Instance.GetGlobalStr("bag_extend_price").Split('|');
		int amount = int.Parse(price[1]);
		if (Global.goodsType.c.ToString() == price[0] ? game.cash < amount : game.gold < amount)
		{
			error = Global.goodsType.c.ToString() == price[0] ? eServerError.ERR_NOT_ENOUGH_CASH : eServerError.ERR_NOT_ENOUGH_GOLD;
			return game.bag_size;
		}

		game.addItem(price[0], -amount);
		game.bag_size = Math.Min(maxSize, game.bag_size + TableManager.Instance.GetGlobalInt("bag_extend_size"));
		VirtualDB.update(game);

		error = eServerError.ERR_NONE;
		return game.bag_size;
	}

	/// <summary>
	/// Adds exp and levels up from the level table while it reaches max_exp; true when the level
	/// rose.
	/// </summary>
	public bool addExp(int uidx, long exp)
	{
		VirtualUserGameDB game = readUserGame(uidx);
		game.exp += exp;

		bool levelUp = false;
		TBGameLevel next = TableManager.Instance.GetGameLevel(game.level + 1);
		while (null != next && game.exp >= game.max_exp)
		{
			game.exp -= game.max_exp;
			game.level++;
			game.max_exp = next.NeedExp;
			levelUp = true;
			next = TableManager.Instance.GetGameLevel(game.level + 1);
		}

		VirtualDB.update(game);
		return levelUp;
	}

	public void checkUserHaveEnoughGold(int uidx, int price, out eServerError error)
	{
		error = readUserGame(uidx).gold >= price ? eServerError.ERR_NONE : eServerError.ERR_NOT_ENOUGH_GOLD;
	}

	public void checkUserHaveEnoughCash(int uidx, int price, out eServerError error)
	{
		error = readUserGame(uidx).cash >= price ? eServerError.ERR_NONE : eServerError.ERR_NOT_ENOUGH_CASH;
	}

	public long receiveAdsCashReward(int uidx, out eServerError error)
	{
		int min, max;
		new VirtualAdsRewardsDAO().readCashReward(uidx, out min, out max, out error);
		VirtualLogUserAdsRewardDB.get().nextCashDate = nextDate("ads_cash_interval");
		return payAdsReward(uidx, "c", UnityEngine.Random.Range(min, max + 1));
	}

	public long receiveAdsGoldReward(int uidx, out eServerError error)
	{
		int min, max;
		new VirtualAdsRewardsDAO().readGoldReward(uidx, out min, out max, out error);
		VirtualLogUserAdsRewardDB.get().nextGoldDate = nextDate("ads_gold_interval");
		return payAdsReward(uidx, "g", UnityEngine.Random.Range(min, max + 1));
	}

	public long receiveAdsHookReward(int uidx, out eServerError error)
	{
		int min, max;
		new VirtualAdsRewardsDAO().readHookReward(uidx, out min, out max, out error);
		VirtualLogUserAdsRewardDB.get().nextHookDate = nextDate("ads_hook_interval");
		return payAdsReward(uidx, "h", UnityEngine.Random.Range(min, max + 1));
	}

	/// <summary>
	/// A roulette row drawn by its weight; selectRowId is the row.
	/// </summary>
	public long receiveAdsRouletteReward(int uidx, out int selectRowId, out eServerError error)
	{
		TBRoulette row = VirtualFishGradeProbabilitiesDAO.roll(TableManager.Instance.getRouletteList(), r => r.Ptg);
		selectRowId = (int) row.Idx;
		error = eServerError.ERR_NONE;
		VirtualLogUserAdsRewardDB.get().nextRouletteDate = nextDate("ads_roulette_interval");
		return payAdsReward(uidx, row.ItemType, row.ItemCount);
	}

	/// <summary>
	/// The free gift of the global ads_free_gift_reward ("GOLD|min|max"), once its date has come.
	/// </summary>
	public void receiveAdsFreeGift(int uidx, out long rewardCount, out string rewardType, out eServerError error)
	{
		string[] reward = TableManager.Instance.GetGlobalStr("ads_free_gift_reward").Split('|');
		rewardType = reward[0];
		rewardCount = 0;

		int active;
		new VirtualLogUserAdsRewardsDAO().refreshFreeGiftDateIfActive(out active);
		if (0 == active)
		{
			error = eServerError.ERR_NOT_YET_WHATCH_ADS_TIME;
			return;
		}

		VirtualLogUserAdsRewardDB.get().nextFreeGiftDate = nextDate("ads_free_gift_interval");
		var codes = new Dictionary<string, string> { { "GOLD", "g" }, { "CASH", "c" }, { "HOOK", "h" } };
		rewardCount = payAdsReward(uidx, codes[rewardType], UnityEngine.Random.Range(int.Parse(reward[1]), int.Parse(reward[2]) + 1));
		error = eServerError.ERR_NONE;
	}

	/// <summary>
	/// The reward of the day's share number count (global sns_share_N, in gold) to the gift box,
	/// counting the share.
	/// </summary>
	public void giveShareReward(int uidx, int count)
	{
		new VirtualUserGiftBoxesDAO().sendItem(uidx, "share", Global.ItemType.currency.ToString(), VirtualConfigGame.CURRENCY_IDX.GOLD, TableManager.Instance.GetGlobalInt("sns_share_" + count));

		VirtualLogUserSNSShareDB share = VirtualLogUserSNSShareDB.get();
		share.share_count++;
		VirtualDB.update(share);
	}

	private long payAdsReward(int uidx, string itemType, int count)
	{
		VirtualUserGameDB game = readUserGame(uidx);
		game.addItem(itemType, count);
		VirtualDB.update(game);
		VirtualDB.update(VirtualLogUserAdsRewardDB.get());

		return count;
	}

	private static string nextDate(string intervalKey)
	{
		return DateTime.Now.AddSeconds(TableManager.Instance.GetGlobalInt(intervalKey)).ToString();
	}
}
