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
}
