#region

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The player's gift box.
/// </summary>
public class VirtualUserGiftBoxesDAO
{
	/// <summary>
	/// Gifts not yet taken.
	/// </summary>
	public int readUserGiftsCount(int uidx)
	{
		return VirtualUserGiftBoxDB.get().giftBoxes.Count(gift => "y" != gift.deleted);
	}

	/// <summary>
	/// Puts a bought package's items into the gift box.
	/// </summary>
	public void sendPackageReward(int uidx, List<TBPackageItem> items)
	{
		foreach (TBPackageItem item in items)
		{
			send(uidx, "package", item.ItemType, item.ItemIdx, item.ItemCount);
		}
	}

	/// <summary>
	/// Puts a level's rewards into the gift box.
	/// </summary>
	public void sendLevelUpReward(int uidx, List<TBGameLevel.LevelUpReward> rewards)
	{
		foreach (TBGameLevel.LevelUpReward reward in rewards)
		{
			send(uidx, "level_up", reward.RewardType, reward.RewardIdx, (int) reward.RewardCount);
		}
	}

	public void sendCouponReward(int uidx, TBCoupon coupon)
	{
		send(uidx, "coupon", coupon.ItemType, coupon.ItemIdx, coupon.ItemCount);
	}

	/// <summary>
	/// Puts one prize into the gift box.
	/// </summary>
	public void sendItem(int uidx, string title, string itemType, long itemIdx, int itemCount)
	{
		send(uidx, title, itemType, itemIdx, itemCount);
	}

	/// <summary>
	/// Every gift waiting in the box goes into the player's bag and balances.
	/// </summary>
	public void receiveAllGifts(int uidx)
	{
		VirtualUserGiftBoxDB db = VirtualUserGiftBoxDB.get();
		VirtualUserItemInventoriesDAO items = new VirtualUserItemInventoriesDAO();
		foreach (VirtualUserGiftBoxDB.GiftBox gift in db.giftBoxes.Where(g => "y" != g.deleted))
		{
			items.giveItem(uidx, gift.item_type, gift.item_idx, gift.item_count);
			gift.deleted = "y";
		}
		VirtualDB.update(db);
	}

	private void send(int uidx, string title, string itemType, long itemIdx, int itemCount)
	{
		VirtualUserGiftBoxDB db = VirtualUserGiftBoxDB.get();
		VirtualUserGiftBoxDB.GiftBox gift = VirtualUserGiftBoxDB.createGiftBox();
		gift.user_idx = uidx;
		gift.title = title;
		gift.item_type = itemType;
		gift.item_idx = itemIdx;
		gift.item_count = itemCount;
		gift.create_date = DateTime.Now.ToString();
		gift.deleted = "n";
		db.insert(gift);
		VirtualDB.update(db);
	}
}
