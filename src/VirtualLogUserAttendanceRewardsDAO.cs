#region

using System;

#endregion

/// <summary>
/// The player's attendance this week.
/// </summary>
public class VirtualLogUserAttendanceRewardsDAO
{
	public int readAttendanceRewardCount(int uidx)
	{
		return VirtualLogUserAttendanceRewardDB.get().reward_count;
	}

	/// <summary>
	/// 1 when today's reward was taken, else 0.
	/// </summary>
	public int checkReceivedAttendanceReward()
	{
		string supplyDate = VirtualLogUserAttendanceRewardDB.get().supply_date;
		return false == string.IsNullOrEmpty(supplyDate) && DateTime.Parse(supplyDate).Date == DateTime.Today ? 1 : 0;
	}
}
