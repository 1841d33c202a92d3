/*
 * Holds a user's aquariums. create seeds the list with one aquarium built from table entry 1.
 * createAquarium builds any aquarium from its table entry, with a new idx from VirtualDBManager,
 * the table's DefaultScale, a current scale of 0 and the creation time as a string.
 */
#region

using System;
using System.Collections.Generic;

#endregion

[Serializable]
public class VirtualUserAquariumDB : VirtualDB
{
	public List<Aquarium> aquariums;

	public override string dbKey
	{
		get { return "UserAquariumDB"; }
	}

	public static VirtualUserAquariumDB create(int id)
	{
		var db = new VirtualUserAquariumDB();
		db.aquariums = new List<Aquarium>();

		var firstAquarium = createAquarium(1);
		db.aquariums.Add(firstAquarium);

		create(db);

		return db;
	}

	public static VirtualUserAquariumDB get()
	{
		return get<VirtualUserAquariumDB>("UserAquariumDB");
	}

	public static Aquarium createAquarium(long aquarium_idx)
	{
		var table_aquarium = TableManager.Instance.GetAquarium(aquarium_idx);
		// createAquarium does not add the result to any list; create adds the first aquarium
		// itself.
		var aquarium = new Aquarium
		{
			idx = VirtualDBManager.Instance.makeAquariumIdx(),
			aquarium_idx = aquarium_idx,
			scale = (int) table_aquarium.DefaultScale,
			cur_scale = 0,
			is_master = "n",
			created = DateTime.Now.ToString()
		};

		return aquarium;
	}

	[Serializable]
	public class Aquarium
	{
		public long idx = 1;
		public int user_idx;
		public long aquarium_idx;
		public int scale;
		public int cur_scale;
		public string is_master = "n";
		public string updated;
		public string created;
	}

	public class EmptyUserAquarium
	{
		public long idx;
		public int scale;
	}
}
