/*
 * Holds a user's login platform profile. setPlatform keeps the given platform details when the
 * platform id is nonzero and otherwise fills in a guest profile. It calls update in both cases.
 */
#region

using System;

#endregion

[Serializable]
public class VirtualUserPlatformDB : VirtualDB
{
	public int user_idx;
	public string platform;
	public int platform_id;
	public string pf_name;
	public string pf_img;

	public override string dbKey
	{
		get { return "UserPlatformDB"; }
	}

	public static VirtualUserPlatformDB create(int uidx)
	{
		var db = new VirtualUserPlatformDB();
		db.user_idx = uidx;
		create(db);

		return db;
	}

	public void setPlatform(string _platform, int _platform_id, string _pf_name, string _pf_img)
	{
		if (0 != _platform_id)
		{
			platform = _platform;
			platform_id = _platform_id;
			pf_name = _pf_name;
			pf_img = _pf_img;
		}
		else
		{
			platform = "guest";
			// The guest id is derived from user_idx, so each user gets a different one, and pf_img
			// keeps its previous value.
			platform_id = 1904732 + user_idx;
			pf_name = "Guest";
		}

		update(this);
	}

	public static VirtualUserPlatformDB get()
	{
		return get<VirtualUserPlatformDB>("UserPlatformDB");
	}
}
