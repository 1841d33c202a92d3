/*
 * Stores whether a user has received the starter gift and the tick at which its cool-down ends.
 * create marks the gift as not received and sets the end time to now plus the CoolTime seconds
 * from the starter gift table.
 */
#region

using System;

#endregion

[Serializable]
public class VirtualStarterGiftDB : VirtualDB
{
	public bool isReceive;
	public long coolTimeTick;

	public override string dbKey
	{
		get { return "StarterGiftDB"; }
	}

	public static VirtualStarterGiftDB get()
	{
		return get<VirtualStarterGiftDB>("StarterGiftDB");
	}

	public static VirtualStarterGiftDB create(int uidx)
	{
		var db = new VirtualStarterGiftDB();
		db.isReceive = false;
		db.setCoolTime();
		create(db);

		return db;
	}

	private void setCoolTime()
	{
		var tbStarterGift = TableManager.Instance.getStarterGift();
		coolTimeTick = DateTime.Now.AddSeconds(tbStarterGift.CoolTime).Ticks;
	}
}
