/*
 * Holds one timed event's reward item and its start and end values as integers; create registers a
 * new instance with every field at zero.
 */
using UnityEngine;

[System.Serializable]
public class VirtualEventTimeEventDB : VirtualDB
{
	public int idx;
	public int item_type;
	public int item_idx;
	public int item_count;
	public int start_date;
	public int end_date;


	public override string dbKey { get { return VirtualDBKeys.EventTimeEventDB; } }

	public static VirtualEventTimeEventDB create(int uidx)
	{
		VirtualEventTimeEventDB db = new VirtualEventTimeEventDB();

		VirtualDB.create<VirtualEventTimeEventDB>(db);
		return db;
	}


}
