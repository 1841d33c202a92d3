/*
 * Buys one shop item with gold or cash. The checks run in order: the shop row must exist for the
 * user's level, the item inventory must accept the item, and the user must afford the price in the
 * row's currency. The first failure returns its error before anything is written. buyShopItem then
 * makes the purchase and reports the new inventory row idx, after which the balances, equipped
 * lists and inventory counts are read again to build the response.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

/// <summary>상점에서 아이템 구입 </summary>
public class VirtualServerPostShopBuy : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_ShopBuy cs = fromJson<CS_ShopBuy>(sendPacket);

        // 1. 유저 정보
        VirtualUserGameDAO pluginGame = new VirtualUserGameDAO();
        VirtualUserGameDB game = pluginGame.readUserGame(cs.uidx);

        VirtualUserPaymentsDAO userPayment = new VirtualUserPaymentsDAO();
        int rc = userPayment.readUserTotalPayment(cs.uidx);

        UserInfo userInfo = new UserInfo();
        userInfo.level = game.level;
        userInfo.vip_level = game.vip_level;
        userInfo.rc = rc;

        eServerError eResult;

        // 2. 상점에 원하는 아이템이 있는지 체크
        //      ㄱ. 있다면 -> 상점에 원하는 아이템 가져옴.
        //      ㄴ. 없다면 -> 막음.
        VirtualItemShopsDAO pluginShop = new VirtualItemShopsDAO();
        // A shop idx that is not offered at the user's level fails here with the DAO's error.
        TBShop tbShop = pluginShop.readShopItemByIdx(cs.uidx, cs.shop_item_idx, userInfo.level, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        // 3. 아이템으로 교환이 가능한 아이템인지 알아 봄.
        //     ㄱ. 지원하는 아이템인 경우 성공하여 진행함.
        //     ㄴ. 지원하지 않는 아이템인 경우 에러 리턴.
        VirtualUserItemInventoriesDAO pluginItem = new VirtualUserItemInventoriesDAO();
        
        // canAddThisItem is used here only for its error result.
        pluginItem.canAddThisItem(cs.uidx, tbShop.ItemType, tbShop.ItemIdx, out eResult);
        if (isFail(eResult))
            return toError(eResult);

        // 4. 구매하려는 상품이 가진 돈으로 살 수 있는지 확인
        if (tbShop.PriceType.Equals("g"))
        {
            pluginGame.checkUserHaveEnoughGold(cs.uidx, tbShop.Price, out eResult);
            if (isFail(eResult))
                return toError(eResult);
        }
        else if (tbShop.PriceType.Equals("c"))
        {
            pluginGame.checkUserHaveEnoughCash(cs.uidx, tbShop.Price, out eResult);
            if (isFail(eResult))
                return toError(eResult);
        }
        else
        {
            return toError(eServerError.ERR_INVALID_DB_DATA);
        }
        
        //  5. 보상 획득
        pluginShop.buyShopItem(cs.uidx, tbShop, out long user_item_idx, out eResult);
        // A failed purchase returns here. On success, user_item_idx holds the row idx that is sent
        // back as sc.user_item_idx.
        if (isFail(eResult))
            return toError(eResult);

        // 6. 구매 후 유저의 재산 및 상태 정보
        game = pluginGame.readUserGame(cs.uidx);

        // The equipped lists and counts are read after the purchase, so they include its effect.
        VirtualUserToolInventoriesDAO pluginTool = new VirtualUserToolInventoriesDAO();
        List<VirtualInventoryItem> equippedTools = pluginTool.readUserEquippedTools(cs.uidx);

        List<VirtualInventoryItem> equippedItems = pluginItem.readUserEquippedItemsExceptBoosters(cs.uidx);

        int user_tool_count = pluginTool.readUserToolsCount(cs.uidx);
        int user_item_count = pluginItem.readUserItemsCount(cs.uidx);


        SC_ShopBuy sc = new SC_ShopBuy();
        sc.cash = game.cash;
        sc.gold = game.gold;
        sc.hook = game.hook;

        // Items come before tools in sc.equipped, using the same order and SC_Lobby.Equipped shape
        // as the lobby response.
        foreach (VirtualInventoryItem val in equippedItems)
        {
            SC_Lobby.Equipped equipped = new SC_Lobby.Equipped();
            equipped.idx = val.idx;
            equipped.item_type = val.item_type;
            equipped.item_idx = val.item_idx;
            equipped.item_count = val.item_count;
            sc.equipped.Add(equipped);
        }

        foreach (VirtualInventoryItem val in equippedTools)
        {
            SC_Lobby.Equipped equipped = new SC_Lobby.Equipped();
            equipped.idx = val.idx;
            equipped.item_type = val.item_type;
            equipped.item_idx = val.item_idx;
            equipped.item_count = val.item_count;
            sc.equipped.Add(equipped);
        }

        // This is one combined total. For example, 5 items and 3 tools give 8.
        sc.user_item_count = user_item_count + user_tool_count;
        sc.user_item_idx = user_item_idx;
        sc.item_idx = cs.shop_item_idx;

        return toJson(sc);
    }
}
