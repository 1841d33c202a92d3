/*
 * Returns the cash store data. The cash rewarded-ad range is read first, and a failure returns its
 * error. On success the store item ids of type c and the next cash ad time are added to the
 * response.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

// 입장할 때 캐시상점 정보 획득
// 보상형 광고 정보 얻어옴.
public class VirtualServerPostStoreCash : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_StoreCash cs = fromJson<CS_StoreCash>(sendPacket);

        //보상형 광고 정보를 얻어옴
        eServerError eResult;
        VirtualAdsRewardsDAO adsPlugin = new VirtualAdsRewardsDAO();
        int min_ads_cash;
        int max_ads_cash;
        adsPlugin.readCashReward(cs.uidx, out min_ads_cash, out max_ads_cash, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        // 보석 상점은 쉽게 계산할 수 있는 낮은 값을.
        VirtualStoresDAO store = new VirtualStoresDAO();
        // readItemsByType returns only ids, so sc.goods is a list of longs rather than full shop
        // rows.
        List<long> shops = store.readItemsByType(cs.uidx, "c");

        // 마을 광고
        VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();

        SC_StoreCash sc = new SC_StoreCash();
        sc.goods = shops;
        sc.min_ads_cash = min_ads_cash;
        sc.max_ads_cash = max_ads_cash;
        // 마을 광고
        sc.adsNextCashDate   = logUserAdsRewardsDAO.readNextCashDate();

        return toJson(sc);
    }
}
