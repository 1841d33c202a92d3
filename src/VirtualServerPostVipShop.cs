using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lists the VIP shop rows the player's VIP level opens, shaped as the shop's rows.
/// </summary>
public class VirtualServerPostVipShop : VirtualServerPost
{
    public VirtualServerPostVipShop() { }

    public override string post(string sendPacket)
    {
        CS_VipShop cs = fromJson<CS_VipShop>(sendPacket);

        VirtualUserGameDB game = new VirtualUserGameDAO().readUserGame(cs.uidx);
        List<TBShop> dbShopData = new VirtualItemShopsDAO().readShopVipItems(cs.uidx, game.vip_level);

        SC_VipShop sc = new SC_VipShop();
        foreach (TBShop val in dbShopData)
        {
            sc.shop.Add(VirtualServerPostShop.toShop(val));
        }

        return toJson(sc);
    }
}
