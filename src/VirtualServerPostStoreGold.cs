/*
 * Returns the gold store data. The gold shop rows are read before the gold rewarded-ad range, and
 * a failure in the range lookup returns only the error. On success, each row is copied into
 * SC_StoreGold along with the ad range and the next gold ad time.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

// 입장할 때 골드상점 정보 획득
public class VirtualServerPostStoreGold : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_StoreGold cs = fromJson<CS_StoreGold>(sendPacket);

        // 마을 광고
        VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();

        VirtualItemShopsDAO shop = new VirtualItemShopsDAO();
        List<TBShop> golds = shop.readShopGoldItems(cs.uidx);

        //보상형 광고 정보를 얻어옴
        eServerError eResult;
        VirtualAdsRewardsDAO adsPlugin = new VirtualAdsRewardsDAO();
        int min_ads_gold;
        int max_ads_gold;
        adsPlugin.readGoldReward(cs.uidx, out min_ads_gold, out max_ads_gold, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        SC_StoreGold sc = new SC_StoreGold();

        // Each row is mapped the same way as in the hook shop: idx, type, item idx, count, price
        // type and price, with no sale fields.
        foreach (TBShop val in golds)
        {
            SC_StoreGold.Gold gold = new SC_StoreGold.Gold();
            gold.idx = val.Idx;
            gold.item_type = val.ItemType;
            gold.item_idx = val.ItemIdx;
            gold.item_count = val.ItemCount;
            gold.price_type = val.PriceType;
            gold.price = val.Price;
            sc.golds.Add(gold);
        }
        sc.min_ads_gold = min_ads_gold;
        sc.max_ads_gold = max_ads_gold;
        // 마을 광고
        sc.adsNextGoldDate   = logUserAdsRewardsDAO.readNextGoldDate();

        return toJson(sc);
    }
}
