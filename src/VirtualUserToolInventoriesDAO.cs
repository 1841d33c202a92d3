#region

using System;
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

	public VirtualInventoryItem readUserToolByIdx(int uidx, long idx, out eServerError error)
	{
		VirtualInventoryItem tool = readUserTools(uidx).FirstOrDefault(item => idx == item.idx);
		error = null == tool ? eServerError.ERR_USER_NOT_HAVE_TOOL : eServerError.ERR_NONE;
		return tool;
	}

	public int readUserToolCountByItemIdxAndType(int uidx, string itemType, long itemIdx, out eServerError error)
	{
		error = eServerError.ERR_NONE;
		return readUserTools(uidx).Count(item => itemType == item.item_type && itemIdx == item.item_idx);
	}

	public int readUserToolsCount(int uidx)
	{
		return readUserTools(uidx).Count;
	}

	/// <summary>
	/// One throw's wear: a point of durability off each equipped tool, one off each equipped item
	/// (line, baits, boosts) and one hook, whose recharge starts when it drops below the maximum.
	/// </summary>
	public void useFishingTool(int uidx)
	{
		foreach (VirtualInventoryItem tool in readUserEquippedTools(uidx).Where(item => 0 < item.item_count))
		{
			tool.item_count--;
		}
		VirtualDB.update(VirtualUserToolInventoryDB.get());

		foreach (VirtualInventoryItem item in new VirtualUserItemInventoriesDAO().readUserEquippedItems(uidx).Where(item => 0 < item.item_count))
		{
			item.item_count--;
		}
		VirtualDB.update(VirtualUserItemInventoryDB.get());

		VirtualUserGameDB game = VirtualUserGameDB.get();
		if (game.hook >= game.max_hook)
		{
			game.hook_charged_time = DateTime.Now.ToString();
		}
		game.hook--;
		VirtualDB.update(game);
	}
}
