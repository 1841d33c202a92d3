#region

using System.Collections.Generic;
using System.Linq;

#endregion

/// <summary>
/// The shop rows and buying from them.
/// </summary>
public class VirtualItemShopsDAO
{
	/// <summary>
	/// The item shop rows the level opens.
	/// </summary>
	public List<TBShop> readShopItems(int uidx, int level)
	{
		return TableManager.Instance.getShopList("item").Where(row => row.LimitLevel <= level).ToList();
	}

	public List<TBShop> readShopHookItems(int uidx)
	{
		return TableManager.Instance.getShopList("hook");
	}

	public List<TBShop> readShopGoldItems(int uidx)
	{
		return TableManager.Instance.getShopList("gold");
	}

	/// <summary>
	/// The VIP shop rows the VIP level opens.
	/// </summary>
	public List<TBShop> readShopVipItems(int uidx, int vipLevel)
	{
		return TableManager.Instance.getShopList("vip").Where(row => row.LimitVipLevel <= vipLevel).ToList();
	}

	public TBShop readShopItemByIdx(int uidx, long idx, int level, out eServerError error)
	{
		TBShop row = TableManager.Instance.GetShop(idx);
		if (null == row)
		{
			error = eServerError.ERR_NOT_EXIST_ITEM_IN_STORE;
		}
		else if (row.LimitLevel > level)
		{
			error = eServerError.ERR_CAN_NOT_BUY_BY_LIMIT_LEVEL;
		}
		else
		{
			error = eServerError.ERR_NONE;
		}

		return row;
	}

	/// <summary>
	/// Pays the row's price and gives its item; userItemIdx is the bag row that holds it (0 for a
	/// currency).
	/// </summary>
	public void buyShopItem(int uidx, TBShop row, out long userItemIdx, out eServerError error)
	{
		VirtualUserGameDB game = new VirtualUserGameDAO().readUserGame(uidx);
		game.addItem(row.PriceType, -row.Price);
		VirtualDB.update(game);

		userItemIdx = new VirtualUserItemInventoriesDAO().giveItem(uidx, row.ItemType, row.ItemIdx, row.ItemCount);
		error = eServerError.ERR_NONE;
	}
}
