/*
 * Stores an id and a language under the notification key. create sets both and passes the instance
 * to the base create, and get loads it by the key that dbKey returns.
 */
#region

using System;

#endregion

[Serializable]
public class VirtualUserNotificationDB : VirtualDB
{
	public int id;
	public string lang;

	public override string dbKey
	{
		get { return "UserNotificationDB"; }
	}

	public static VirtualUserNotificationDB create(int id, string lang)
	{
		var db = new VirtualUserNotificationDB();
		db.id = id;
		db.lang = lang;
		create(db);

		return db;
	}

	public static VirtualUserNotificationDB get()
	{
		return get<VirtualUserNotificationDB>("UserNotificationDB");
	}
}
