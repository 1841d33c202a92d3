#region

using System;

#endregion

/// <summary>
/// The player's shares, counted per day.
/// </summary>
public class VirtualLogUserSNSSharesDAO
{
	/// <summary>
	/// Shares today; the count starts again on a new day.
	/// </summary>
	public int getShareCountByUIdx(int uidx)
	{
		VirtualLogUserSNSShareDB db = VirtualLogUserSNSShareDB.get();
		if (DateTime.Parse(db.updated) != DateTime.Today)
		{
			db.share_count = 0;
			db.updated = DateTime.Today.ToString();
			VirtualDB.update(db);
		}

		return db.share_count;
	}
}
