#region

using System;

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
}
