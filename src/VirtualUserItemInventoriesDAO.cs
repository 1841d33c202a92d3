#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The player's items (lines, baits, boosters, tickets) as the handlers read and change them.
/// </summary>
public class VirtualUserItemInventoriesDAO
{
	public List<VirtualInventoryItem> readUserItems(int uidx)
	{
		return VirtualUserItemInventoryDB.get().items.Where(item => "y" != item.deleted).ToList();
	}

	public List<VirtualInventoryItem> readUserEquippedItems(int uidx)
	{
		return readUserItems(uidx).Where(item => "y" == item.equipped).ToList();
	}

	public List<VirtualInventoryItem> readUserEquippedItemsExceptBoosters(int uidx)
	{
		return readUserItems(uidx).Where(item => "y" == item.equipped && Global.ItemType.boost.ToString() != item.item_type).ToList();
	}

	public int readUserItemsCount(int uidx)
	{
		return readUserItems(uidx).Count;
	}

	/// <summary>
	/// The item of that type and index; null when the player has none.
	/// </summary>
	public VirtualInventoryItem readUserItemByItemIdxAndType(int uidx, string itemType, long itemIdx)
	{
		return readUserItems(uidx).FirstOrDefault(item => itemType == item.item_type && itemIdx == item.item_idx);
	}

	/// <summary>
	/// Equipped items that are used up are taken off.
	/// </summary>
	public void releaseCountZeroItem(int uidx)
	{
		List<VirtualInventoryItem> empty = readUserEquippedItems(uidx).Where(item => 0 >= item.item_count).ToList();
		foreach (VirtualInventoryItem item in empty)
		{
			item.equipped = "n";
		}

		if (0 < empty.Count)
		{
			VirtualDB.update(VirtualUserItemInventoryDB.get());
		}
	}

	/// <summary>
	/// Whether the bag still has room for the item after the slots already counted in
	/// runningCount; a currency or an item the player already stacks takes no new slot, a tool always
	/// does.
	/// </summary>
	public bool isEnoughFreeSpace(int uidx, string itemType, long itemIdx, ref int runningCount)
	{
		bool isTool = Global.ItemType.rod.ToString() == itemType || Global.ItemType.reel.ToString() == itemType;
		bool isCurrency = Global.ItemType.currency.ToString() == itemType;
		if (false == isCurrency && (isTool || null == readUserItemByItemIdxAndType(uidx, itemType, itemIdx)))
		{
			runningCount++;
		}

		int used = readUserItemsCount(uidx) + new VirtualUserToolInventoriesDAO().readUserToolsCount(uidx);
		return used + runningCount <= new VirtualUserGameDAO().readUserGame(uidx).bag_size;
	}

	/// <summary>
	/// The player's item of that inventory idx; null when there is none.
	/// </summary>
	public VirtualInventoryItem readUserItemByIdx(int uidx, long idx)
	{
		return readUserItems(uidx).FirstOrDefault(item => idx == item.idx);
	}

	/// <summary>
	/// Takes count off the item; an item used up leaves the bag.
	/// </summary>
	public void useItem(int uidx, VirtualInventoryItem item, int count)
	{
		item.item_count -= count;
		if (0 >= item.item_count)
		{
			VirtualUserItemInventoryDB.get().items.Remove(item);
		}
		VirtualDB.update(VirtualUserItemInventoryDB.get());
	}

	/// <summary>
	/// Whether the bag has room for one more of the item.
	/// </summary>
	public void canAddThisItem(int uidx, string itemType, long itemIdx, out eServerError error)
	{
		int count = 0;
		bool isCurrency = Global.ItemType.currency.ToString() == itemType;
		error = isCurrency || isEnoughFreeSpace(uidx, itemType, itemIdx, ref count) ? eServerError.ERR_NONE : eServerError.ERR_NOT_ENOUGH_BAG_SIZE;
	}

	/// <summary>
	/// Puts an item where it belongs: a currency (VirtualConfigGame.CURRENCY_IDX) on the balances, a
	/// rod or reel (an enchant row) as a new tool, anything else on its stack; returns the bag row
	/// (0 for a currency).
	/// </summary>
	public long giveItem(int uidx, string itemType, long itemIdx, int itemCount)
	{
		if (Global.ItemType.currency.ToString() == itemType)
		{
			VirtualUserGameDB game = VirtualUserGameDB.get();
			game.addItem(VirtualConfigGame.CURRENCY_IDX.GOLD == itemIdx ? "g" : VirtualConfigGame.CURRENCY_IDX.CASH == itemIdx ? "c" : "h", itemCount);
			VirtualDB.update(game);
			return 0;
		}
		if (Global.ItemType.rod.ToString() == itemType)
		{
			return VirtualUserToolInventoryDB.get().addItem(itemType, itemIdx, (int) TableManager.Instance.GetRodEnchant(itemIdx).Durability, "n");
		}
		if (Global.ItemType.reel.ToString() == itemType)
		{
			return VirtualUserToolInventoryDB.get().addItem(itemType, itemIdx, (int) TableManager.Instance.GetReelEnchant(itemIdx).Durability, "n");
		}

		return VirtualUserItemInventoryDB.get().addItem(itemType, itemIdx, itemCount, "n");
	}
}
