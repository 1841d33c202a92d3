/*
 * Returns the item shop listing together with the gold range for rewarded ads. The ads range is
 * read first, and a failure there ends the request before anything else runs. The user's level
 * then selects the shop rows, and each row is converted by toShop.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

// 입장할 때 아이템상점 정보 획득
// 보상형 광고 정보 얻어옴.
public class VirtualServerPostShop : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_Shop cs = fromJson<CS_Shop>(sendPacket);

        //보상형 광고 정보를 얻어옴
        eServerError eResult;
        VirtualAdsRewardsDAO adsPlugin = new VirtualAdsRewardsDAO();
        int min_ads_gold;
        int max_ads_gold;
        adsPlugin.readGoldReward(cs.uidx, out min_ads_gold, out max_ads_gold, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        VirtualUserGameDAO userGame = new VirtualUserGameDAO();
        VirtualUserGameDB data = userGame.readUserGame(cs.uidx);

        VirtualUserPaymentsDAO userPayment = new VirtualUserPaymentsDAO();
        int rc = userPayment.readUserTotalPayment(cs.uidx);

        UserInfo userInfo = new UserInfo();
        userInfo.level = data.level;
        userInfo.vip_level = data.vip_level;
        userInfo.rc = rc;

        VirtualItemShopsDAO itemShop = new VirtualItemShopsDAO();
        // Of the fields built into userInfo, only the level is passed to the shop query.
        List<TBShop> dbShopData = itemShop.readShopItems(cs.uidx, userInfo.level);

        SC_Shop sc = new SC_Shop();

        foreach (TBShop val in dbShopData)
        {
            sc.shop.Add(toShop(val));
        }
        sc.min_ads_gold = min_ads_gold;
        sc.max_ads_gold = max_ads_gold;
        return toJson(sc);
    }

    /// <summary>
    /// Copies a shop row into the response shape with no discount. sale_point is 0 and sale_price
    /// equals price, so a price of 500 gives a sale price of 500.
    /// </summary>
    public static SC_Shop.Shop toShop(TBShop val)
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

        return shop;
    }
}
