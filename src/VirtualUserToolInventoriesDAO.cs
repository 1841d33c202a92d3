#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The player's reels and rods, their durability kept in item_count.
/// </summary>
public class VirtualUserToolInventoriesDAO
{
	public List<VirtualInventoryItem> readUserTools(int uidx)
	{
		return VirtualUserToolInventoryDB.get().items.Where(item => "y" != item.deleted).ToList();
	}

	public List<VirtualInventoryItem> readUserEquippedTools(int uidx)
	{
		return readUserTools(uidx).Where(item => "y" == item.equipped).ToList();
	}

	public int readUserToolsCount(int uidx)
	{
		return readUserTools(uidx).Count;
	}
}
