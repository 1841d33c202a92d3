/*
 * Creates an attendance reward log record for a user, stamping the user index and the current week
 * of the year with a zero reward count; supply_date is left unset.
 */
using UnityEngine;

[System.Serializable]
public class VirtualLogUserAttendanceRewardDB : VirtualDB
{
	public int user_idx;
	public string supply_date;
	public int week;
	public int reward_count;


	public override string dbKey { get { return VirtualDBKeys.LogUserAttendanceRewardDB; } }

	public static VirtualLogUserAttendanceRewardDB get() { return get<VirtualLogUserAttendanceRewardDB>(VirtualDBKeys.LogUserAttendanceRewardDB); }

	public static VirtualLogUserAttendanceRewardDB create(int uidx)
	{
		VirtualLogUserAttendanceRewardDB db = new VirtualLogUserAttendanceRewardDB();

		db.user_idx = uidx;
		db.week = VirtualServerUtil.Instance.getWeekOfYear();
		db.reward_count = 0;

		create<VirtualLogUserAttendanceRewardDB>(db);
		return db;
	}

}
