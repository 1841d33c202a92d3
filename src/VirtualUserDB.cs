/*
 * Stores the user's id and language. create sets both and passes the instance to the base create,
 * and get loads it by the key that dbKey returns.
 */
#region

using System;

#endregion

[Serializable]
public class VirtualUserDB : VirtualDB
{
	public int id;
	public string lang;

	public override string dbKey
	{
		get { return "UserDB"; }
	}

	public static VirtualUserDB create(int id, string lang)
	{
		var db = new VirtualUserDB();
		db.id = id;
		db.lang = lang;
		create(db);

		return db;
	}

	public static VirtualUserDB get()
	{
		return get<VirtualUserDB>("UserDB");
	}
}
