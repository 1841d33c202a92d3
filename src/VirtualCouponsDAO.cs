/// <summary>
/// Coupons and the ones the player used.
/// </summary>
public class VirtualCouponsDAO
{
	public TBCoupon getCouponData(string code, out eServerError error)
	{
		TBCoupon coupon = TableManager.Instance.getCoupon(code);
		// A code with no table row gives ERR_INVALID_COUPON_CODE and a null coupon.
		error = null == coupon ? eServerError.ERR_INVALID_COUPON_CODE : eServerError.ERR_NONE;
		return coupon;
	}

	public bool isUsedCouponCode(int idx)
	{
		return VirtualCouponDB.get().usedIdx.Contains(idx);
	}

	public void addUsedCoupon(int idx)
	{
		VirtualCouponDB db = VirtualCouponDB.get();
		// The index is added to the db object returned by get() and then saved with
		// VirtualDB.update.
		db.usedIdx.Add(idx);
		VirtualDB.update(db);
	}
}
