#region

using System.Linq;

#endregion

/// <summary>
/// The player's app-store purchases.
/// </summary>
public class VirtualLogUserPaymentsDAO
{
	public bool checkSameReceipt(int uidx, string receipt)
	{
		return VirtualLogUserPaymentDB.get().payments.Any(payment => payment.receipt == receipt);
	}

	public bool checkAlreadyBuyOnlyOnce(int uidx, long storeIdx)
	{
		VirtualLogUserPaymentDB db = VirtualLogUserPaymentDB.get();
		return null != db.buyOnlyOnces && db.buyOnlyOnces.Contains(storeIdx);
	}

	/// <summary>
	/// Gives what was bought: cash at once, a package's items to the gift box (the package is
	/// marked bought); then logs the purchase.
	/// </summary>
	public void buyInAppItem(int uidx, VirtualStoresDAO.StoreGoods goods)
	{
		TBStore row = TableManager.Instance.GetStore(goods.idx);
		if (VirtualConfigGame.STORE_ITEM_TYPE.PACKAGE == goods.item_type)
		{
			new VirtualUserGiftBoxesDAO().sendPackageReward(uidx, TableManager.Instance.GetPackageItemList(row.PackageIdx));
			VirtualPackageDB packages = VirtualPackageDB.get();
			packages.setPurchase(row.PackageIdx);
			VirtualDB.update(packages);
		}
		else
		{
			VirtualUserGameDB game = new VirtualUserGameDAO().readUserGame(uidx);
			game.addItem(goods.item_type, row.ItemCount);
			VirtualDB.update(game);
		}

		VirtualLogUserPaymentDB payments = VirtualLogUserPaymentDB.get();
		payments.addPayment(uidx, goods);
		VirtualDB.update(payments);
	}
}
