#region

using System;
using System.Linq;

#endregion

/// <summary>
/// The attendance event's rewards.
/// </summary>
public class VirtualAttendanceEventsDAO
{
	/// <summary>
	/// Sends the day's reward to the gift box and counts the day as taken today; false when the
	/// day has no reward.
	/// </summary>
	public bool receiveReward(int uidx, int day)
	{
		var enumerator = TableManager.Instance.getAttendanceRewardEnumerator();
		TBAttendanceReward reward = null;
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.LoginCount == day)
			{
				reward = enumerator.Current;
			}
		}
		if (null == reward)
		{
			return false;
		}

		new VirtualUserGiftBoxesDAO().sendItem(uidx, "attendance", reward.ItemType, reward.ItemIdx, reward.ItemCount);

		VirtualLogUserAttendanceRewardDB log = VirtualLogUserAttendanceRewardDB.get();
		log.reward_count++;
		log.supply_date = DateTime.Today.ToString();
		VirtualDB.update(log);

		return true;
	}
}
