/*
 * Redeems a coupon code. The code is upper-cased, looked up, checked against the used-coupon
 * record and marked used, and then its reward is sent to the user's gift box.
 */
using UnityEngine;

public class VirtualServerPostCoupon : VirtualServerPost
{
    public VirtualServerPostCoupon() { }

    public override string post(string sendPacket)
    {
        CS_Coupon cs = fromJson<CS_Coupon>(sendPacket);

        // Upper-casing makes the lookup ignore case on the client side: abc12 and ABC12 find the
        // same coupon.
        string couponcode = cs.coupon_code.ToUpper();

        eServerError err;
        VirtualCouponsDAO couponsDAO = new VirtualCouponsDAO();
        TBCoupon coupon = couponsDAO.getCouponData(couponcode, out err);
        if(isFail(err))
        {
            return toError(err);
        }

        // The used check takes only the coupon index, not the user.
        if(couponsDAO.isUsedCouponCode(coupon.Idx))
        {
            return toError(eServerError.ERR_USED_COUPON_CODE);
        }

        couponsDAO.addUsedCoupon(coupon.Idx);

        VirtualUserGiftBoxesDAO userGiftBoxesDAO = new VirtualUserGiftBoxesDAO();
        userGiftBoxesDAO.sendCouponReward(cs.uidx, coupon);


        SC_Coupon sc = new SC_Coupon();
        sc.isGift = 1;

        return toJson(sc);
    }
}
