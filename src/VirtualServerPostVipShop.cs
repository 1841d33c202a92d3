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
            SC_Shop.Shop shop = new SC_Shop.Shop();
            shop.idx = val.Idx;
            shop.item_type = val.ItemType;
            shop.item_idx = val.ItemIdx;
            shop.item_count = val.ItemCount;
            shop.price_type = val.PriceType;
            shop.price = val.Price;
            shop.limit_level = val.LimitLevel;
            shop.sale_point = 0;
            shop.sale_price = val.Price;
            sc.shop.Add(shop);
        }

        return toJson(sc);
    }
}
