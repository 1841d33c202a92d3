/*
 * Returns the hook shop listing, the hook range for rewarded ads and the next hook ad time. Shop
 * rows from readShopHookItems are copied into the response first. The ads range is read
 * afterwards, and if it fails the built list is dropped and only the error is returned.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

/// 입장할 때 찌옵션 상점에서 판매
// 보상형 광고 정보 얻어옴.
public class VirtualServerPostShopHook : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_ShopHook cs = fromJson<CS_ShopHook>(sendPacket);

        // 1. 유저 정보
        VirtualUserGameDAO pluginGame = new VirtualUserGameDAO();
        VirtualUserGameDB game = pluginGame.readUserGame(cs.uidx);

        VirtualUserPaymentsDAO userPayment = new VirtualUserPaymentsDAO();
        int rc = userPayment.readUserTotalPayment(cs.uidx);

        UserInfo userInfo = new UserInfo();
        userInfo.level = game.level;
        userInfo.vip_level = game.vip_level;
        userInfo.rc = rc;

        // 마을 광고
        VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();

        // 2. 상점의 찌 아이템 목록을 가져옴.
        VirtualItemShopsDAO itemShop = new VirtualItemShopsDAO();
        // Unlike the item shop query, this one takes only uidx and not the user's level.
        List <TBShop> dbShopData = itemShop.readShopHookItems(cs.uidx);

        SC_ShopHook sc = new SC_ShopHook();

        foreach (TBShop val in dbShopData)
        {
            SC_ShopHook.Hook hook = new SC_ShopHook.Hook();
            hook.idx = val.Idx;
            hook.item_type = val.ItemType;
            hook.item_idx = val.ItemIdx;
            hook.item_count = val.ItemCount;
            hook.price_type = val.PriceType;
            hook.price = val.Price;
            sc.hooks.Add(hook);
        }
        int min_ads_hook;
        int max_ads_hook;

        eServerError eResult;
        VirtualAdsRewardsDAO adsPlugin = new VirtualAdsRewardsDAO();
        adsPlugin.readHookReward(cs.uidx, out min_ads_hook, out max_ads_hook, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        // The ad range is copied only after the failure check, so both values reach the client
        // only on success.
        sc.min_ads_hook = min_ads_hook;
        sc.max_ads_hook = max_ads_hook;
        // 마을 광고
        sc.adsNextHookDate   = logUserAdsRewardsDAO.readNextHookDate();

        return toJson(sc);
    }
}
