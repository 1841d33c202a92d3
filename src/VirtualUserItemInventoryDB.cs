/*
 * Stores a user's inventory as VirtualInventoryItem records. addItem merges by item type and item
 * index: a match has its count raised, and otherwise a new record gets a fresh idx from
 * VirtualDBManager and deleted set to "n". Either way, addItem calls update and returns the
 * record's idx. create fills a new inventory with the table's default items through addItem.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

[Serializable]
public class VirtualInventoryItem
{
	public long idx;
	public int user_idx;
	public string item_type;
	public long item_idx;
	public int item_count;
	public long max_count;
	public string equipped;
	public string deleted;
}

[Serializable]
public class VirtualUserItemInventoryDB : VirtualDB
{
	public List<VirtualInventoryItem> items;

	public override string dbKey
	{
		get { return "UserItemInventoryDB"; }
	}

	public static VirtualUserItemInventoryDB create(int uidx)
	{
		var db = new VirtualUserItemInventoryDB();
		db.items = new List<VirtualInventoryItem>();

		var defaultItems = TableManager.Instance.getDefaultInventoryItems();
		foreach (var defaultItem in defaultItems)
		{
			db.addItem(defaultItem.ItemType, defaultItem.ItemIdx, defaultItem.ItemCount, defaultItem.Equipped);
		}

		create(db);

		return db;
	}

	public static VirtualUserItemInventoryDB get()
	{
		return get<VirtualUserItemInventoryDB>("UserItemInventoryDB");
	}

	public long addItem(string itemType, long itemIdx, int itemCount, string equipped)
	{
		// Matches on type and index only, so the equipped argument is ignored when the item
		// already exists.
		var item = items.Where(i => true == i.item_type.Equals(itemType) && i.item_idx == itemIdx).FirstOrDefault();

		if (null == item)
		{
			var newItem = new VirtualInventoryItem();
			newItem.idx = VirtualDBManager.Instance.makeItemIdx();
			newItem.item_type = itemType;
			newItem.item_idx = itemIdx;
			newItem.item_count = itemCount;
			newItem.equipped = equipped;
			newItem.deleted = "n";
			items.Add(newItem);
			update(this);
			return newItem.idx;
		}

		item.item_count += itemCount;
		update(this);
		return item.idx;
	}
}
