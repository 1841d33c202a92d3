#region

using System;

#endregion

/// <summary>
/// The player's game record (level, currencies, counters) as the handlers read and change it.
/// </summary>
public class VirtualUserGameDAO
{
	public VirtualUserGameDB readUserGame(int uidx)
	{
		return VirtualUserGameDB.get();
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
