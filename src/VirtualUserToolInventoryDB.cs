/*
 * Stores the user's tool inventory. create fills it with the default reel and rod tools from the
 * item table, using each tool's durability as its count. addItem appends one item with a new index
 * and saves the record.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class VirtualUserToolInventoryDB  : VirtualDB
{
	public List<VirtualInventoryItem> items;
	
	public override string dbKey => "UserToolInventoryDB";

	public static VirtualUserToolInventoryDB create(int uidx)
	{
		var db = new VirtualUserToolInventoryDB();
		db.items = new List<VirtualInventoryItem>();
		
		List<TBDefaultItem> defaultTools = TableManager.Instance.getDefaultInventoryTools();
		foreach (var item in defaultTools)
		{
			// Default items of any type other than reel or rod are skipped.
			if (Global.ItemType.reel.ToString() == item.ItemType)
			{
				TBReelEnchant reel =  TableManager.Instance.GetReelEnchant(item.ItemIdx);
				db.addItem("reel", reel.ReelIdx, (int)reel.Durability, item.Equipped);
			}
			else if (Global.ItemType.rod.ToString() == item.ItemType)
			{
				TBRodEnchant rod =  TableManager.Instance.GetRodEnchant(item.ItemIdx);
				db.addItem("rod", rod.RodIdx, (int)rod.Durability, item.Equipped);
			}
		}

		create(db);
		
		return db;
	}

	public static VirtualUserToolInventoryDB get()
	{
		return get<VirtualUserToolInventoryDB>("UserToolInventoryDB"); 
	}
	
	public long addItem(string itemType, long itemIdx, int itemCount, string equipped)
	{
		VirtualInventoryItem item = new VirtualInventoryItem();
		item.idx = VirtualDBManager.Instance.makeItemIdx();
		item.item_type = itemType;
		item.item_idx = itemIdx;
		item.item_count = itemCount;
		item.max_count = itemCount;	// 신규아이템의 경우, 추후 수리를 대비해 최대 내구도를 저장해둔다.
		item.equipped = equipped;
		item.deleted = "n";
		items.Add(item);
		
		// Every addItem call saves the whole record, so adding several items writes it once per
		// item.
		update(this);

		return item.idx;
	}
}
