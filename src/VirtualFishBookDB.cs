/*
 * Stores a list of map indexes under the FishBookDB key.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class VirtualFishBookDB : VirtualDB
{
	public List<int> newMapIdx;

	public override string dbKey { get { return VirtualDBKeys.FishBookDB; } }

	public static VirtualFishBookDB get() { return get<VirtualFishBookDB>(VirtualDBKeys.FishBookDB); }

	public static VirtualFishBookDB create(int uidx)
	{
		VirtualFishBookDB db = new VirtualFishBookDB();

		// Set before create so the stored record starts with an empty list rather than null.
		db.newMapIdx = new List<int>();

		create<VirtualFishBookDB>(db);
		return db;
	}
}
