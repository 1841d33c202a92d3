/*
 * Keeps a user's SNS share count and the date it was last updated, stored as a string. create
 * starts the count at 0 and stores today's date from DateTime.Today.ToString, whose format depends
 * on the current culture.
 */
#region

using System;

#endregion

[Serializable]
public class VirtualLogUserSNSShareDB : VirtualDB
{
	public int share_count;
	public string updated;

	public override string dbKey
	{
		get { return "LogUserSNSShareDB"; }
	}

	public static VirtualLogUserSNSShareDB get()
	{
		return get<VirtualLogUserSNSShareDB>("LogUserSNSShareDB");
	}

	public static VirtualLogUserSNSShareDB create(int uidx)
	{
		var db = new VirtualLogUserSNSShareDB();
		db.share_count = 0;
		db.updated = DateTime.Today.ToString();
		create(db);

		return db;
	}
}
