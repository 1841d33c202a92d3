/*
 * Stores a user's gift boxes. createGiftBox only builds a box with a new idx from
 * VirtualDBManager. The caller fills in its fields and adds it with insert, which appends without
 * calling update.
 */
#region

using System;
using System.Collections.Generic;

#endregion

[Serializable]
public class VirtualUserGiftBoxDB : VirtualDB
{
	public List<GiftBox> giftBoxes;

	public override string dbKey
	{
		get { return "UserGiftBoxDB"; }
	}

	public static VirtualUserGiftBoxDB create(int uidx)
	{
		var db = new VirtualUserGiftBoxDB();
		db.giftBoxes = new List<GiftBox>();

		create(db);

		return db;
	}

	public static VirtualUserGiftBoxDB get()
	{
		return get<VirtualUserGiftBoxDB>("UserGiftBoxDB");
	}

	/// <summary>
	/// Every other field starts at its default, which is null for strings and 0 for numbers.
	/// </summary>
	public static GiftBox createGiftBox()
	{
		var giftBox = new GiftBox
		{
			idx = VirtualDBManager.Instance.makeGiftIdx()
		};

		return giftBox;
	}

	[Serializable]
	public class GiftBox
	{
		public long idx;
		public int user_idx;
		public int sender_idx;
		public string title;
		public string item_type;
		public long item_idx;
		public int item_count;
		public string create_date;
		public string expire_date;
		public string deleted;
		public string sender_pf_name;
		public string sender_pf_img;
	}

	public void insert(GiftBox giftBox)
	{
		giftBoxes.Add(giftBox);
	}
}
