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
}
