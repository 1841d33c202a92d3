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

	public List<VirtualInventoryItem> readUserEquippedItemsExceptBoosters(int uidx)
	{
		return readUserItems(uidx).Where(item => "y" == item.equipped && Global.ItemType.boost.ToString() != item.item_type).ToList();
	}

	public int readUserItemsCount(int uidx)
	{
		return readUserItems(uidx).Count;
	}
}
