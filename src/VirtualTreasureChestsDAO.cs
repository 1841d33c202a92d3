/*
 * Opens luxury chests for a player. The key, a ticket item in the item inventory, is checked and
 * spent before any prize is sent. Each prize then goes to the gift box tagged "luxury_box". A
 * single open may skip the key when it is free, while a batch of picks always costs nine keys.
 */
#region

using System.Collections.Generic;

#endregion

/// <summary>
/// Chest prizes and opening chests: keys are spent unless the open is free, prizes go to the gift
/// box.
/// </summary>
public class VirtualTreasureChestsDAO
{
	public List<TBTreasureChest> readTreasures(int uidx, string chestType)
	{
		return TableManager.Instance.getTreasureChests(chestType);
	}

	public void resultLuxuryTreasureChest(int uidx, TBTreasureChest treasure, bool isFree, out eServerError error)
	{
		// The && stops at isFree, so a free open never reads or spends keys.
		if (false == isFree && false == useLuxuryKeys(uidx, 1))
		{
			error = eServerError.ERR_NOT_ENOUGH_LUXURY_BOX_KEY;
			return;
		}

		new VirtualUserGiftBoxesDAO().sendItem(uidx, "luxury_box", treasure.ItemType, treasure.ItemIdx, treasure.ItemCount);
		error = eServerError.ERR_NONE;
	}

	/// <summary>
	/// Ten prizes for nine keys.
	/// </summary>
	public void resultLuxuryTreasureChestArray(int uidx, List<SC_ChestContinuousLuxury.PickUpObject> pickUpObjects, out eServerError error)
	{
		// The key cost is fixed at nine whatever the list length. On failure nothing is sent and
		// no key is spent.
		if (false == useLuxuryKeys(uidx, 9))
		{
			error = eServerError.ERR_NOT_ENOUGH_LUXURY_BOX_KEY;
			return;
		}

		VirtualUserGiftBoxesDAO giftBoxesDAO = new VirtualUserGiftBoxesDAO();
		foreach (SC_ChestContinuousLuxury.PickUpObject pickUp in pickUpObjects)
		{
			giftBoxesDAO.sendItem(uidx, "luxury_box", pickUp.item_type, pickUp.item_idx, pickUp.item_count);
		}
		error = eServerError.ERR_NONE;
	}

	/// <summary>
	/// A player with 8 keys asking for 9 gets false and keeps all 8, because nothing is used until
	/// the check passes. Otherwise count keys go in one useItem call.
	/// </summary>
	private bool useLuxuryKeys(int uidx, int count)
	{
		VirtualUserItemInventoriesDAO itemsDAO = new VirtualUserItemInventoriesDAO();
		VirtualInventoryItem key = itemsDAO.readUserItemByItemIdxAndType(uidx, VirtualConfigGame.ITEM_TYPE.TICKET, VirtualConfigGame.TICKET_ITEM_IDX.LUXURY_BOX_KEY);
		if (null == key || key.item_count < count)
		{
			return false;
		}

		itemsDAO.useItem(uidx, key, count);
		return true;
	}
}
