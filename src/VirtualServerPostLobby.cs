/*
 * Builds the lobby response for one user. The request JSON is parsed for uidx, and several DAOs
 * and singleton DBs are queried. Their results are copied field by field into an SC_Lobby, which
 * is returned as JSON. The only write is clearing the user's isLastFishing flag, which happens
 * before the response is filled. Lucky box state is added last by getLuckyBox, which fills the
 * same SC_Lobby instance.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거
using System.Collections.Generic;

// 게임 시작 시
public class VirtualServerPostLobby : VirtualServerPost
{
    public override string post(string sendPacket)
    {        
        CS_Lobby cs = JsonUtility.FromJson<CS_Lobby>(sendPacket);
        
        // 결론은 논리적 의존성이 있더라도 data flat하게.
        VirtualUserGameDAO pluginGame = new VirtualUserGameDAO();
        VirtualUserItemInventoriesDAO pluginItem = new VirtualUserItemInventoriesDAO();
        VirtualUserToolInventoriesDAO pluginTool = new VirtualUserToolInventoriesDAO();
        VirtualUserWaterTanksDAO pluginWaterTank = new VirtualUserWaterTanksDAO();
		VirtualUserAquariumsDAO pluginAquarium = new VirtualUserAquariumsDAO();
        VirtualFishBooksDAO pluginFishBook = new VirtualFishBooksDAO();
        VirtualLogUserAdsRewardsDAO pluginLogAdsReward = new VirtualLogUserAdsRewardsDAO();

        VirtualBoosterDB booster = VirtualBoosterDB.get();
        VirtualPackageDB package = VirtualPackageDB.get();

        VirtualUserGameDB game = pluginGame.readUserGame(cs.uidx);

        // The old value is kept here because the stored flag is reset on the next lines. If the
        // stored flag was 1, this response carries 1 and the next lobby call reads 0.
        int isLastFishing = game.isLastFishing;
        game.isLastFishing = 0;
        VirtualDB.update(game);

        List <VirtualInventoryItem> equippedItems = pluginItem.readUserEquippedItemsExceptBoosters(cs.uidx);
        List<VirtualInventoryItem> equippedTools = pluginTool.readUserEquippedTools(cs.uidx);        

        int max_fish = pluginWaterTank.readMaxSizeFishCount(cs.uidx);        

        VirtualUserAquariumDB.EmptyUserAquarium emptyAquarium = pluginAquarium.getEmptyUserAquariumIdx(cs.uidx);

        int user_tool_count = pluginTool.readUserToolsCount(cs.uidx);
        int user_item_count = pluginItem.readUserItemsCount(cs.uidx);

        List<int> fishBookNewAlert = pluginFishBook.readFishBookNewAlert(cs.uidx);        

        // 무료 선물 활성화 되었는지 여부 확인
        int activeFreeGift = 0;
        // activeFreeGift is filled through the out parameter. It starts at 0 and is copied into
        // sc.game.activeFreeGift below.
        pluginLogAdsReward.refreshFreeGiftDateIfActive(out activeFreeGift);

        SC_Lobby sc = new SC_Lobby();

        sc.code = (int) eServerError.ERR_NONE;

        sc.game.level = game.level;
        sc.game.exp = game.exp;
        sc.game.max_exp = game.max_exp;
        sc.game.hook = game.hook;
        sc.game.max_hook = game.max_hook;
        sc.game.gold = game.gold;
        sc.game.cash = game.cash;
        sc.game.bag_size = game.bag_size;
        sc.game.friend_count = game.friend_count;
        sc.game.vip_level = game.vip_level;
        sc.game.vip_exp = game.vip_exp;
        sc.game.vip_max_exp = game.vip_max_exp;
        sc.game.auto_count = game.auto_count;
        sc.game.max_auto_count = game.max_auto_count;
        sc.game.retry_count = game.retry_count;   
        sc.game.tutorial_step = game.tutorial_step;
        sc.game.diff_time = game.diff_time;

        sc.game.activeFreeGift = activeFreeGift;

        sc.game.isLastFishing = isLastFishing;

        sc.game.adsNextGoldDate   = pluginLogAdsReward.readNextGoldDate();
        sc.game.adsNextHookDate   = pluginLogAdsReward.readNextHookDate();
        sc.game.adsNextCashDate   = pluginLogAdsReward.readNextCashDate();
        sc.game.adsNextRouletteDate   = pluginLogAdsReward.readNextRouletteDate();

        sc.booster.expireExpTick = booster.expireExpTick;
        sc.booster.expireGoldTick = booster.expireGoldTick;       

        // Equipped non-booster items are added before equipped tools, so in sc.equipped every item
        // comes before every tool.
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

        sc.max_fish = max_fish;
        sc.gift_count = 0;               // 는 보상정보
        sc.message_count = 0;            // 는 알림 메시지 
        sc.aquarium_space = emptyAquarium.scale;
        // Items and tools are reported as one total. For example, 5 items and 3 tools give 8.
        sc.user_item_count = user_item_count + user_tool_count;

        sc.fishBook = fishBookNewAlert;

        sc.hook_charge_time = TableManager.Instance.GetGlobalInt("hook_charge_time");

        // Server time is taken from the local clock and formatted as yyyy-MM-dd HH:mm:ss.
        sc.server_time = string.Format("{0:yyyy-MM-dd HH:mm:ss}", System.DateTime.Now);

        // 패키지 정보
        sc.packages = package.getSCPackages(cs.uidx);

        // 럭키 박스 정보
        getLuckyBox(sc);

        return JsonUtility.ToJson(sc);
    }

    /// <summary>
    /// Fills sc.luckybox in place. checkData runs on the shared lucky box record before any field
    /// is read, the same order VirtualServerPostLuckyBox uses.
    /// </summary>
    private void getLuckyBox(SC_Lobby sc)
    {
        VirtualLuckyBoxDB luckybox = VirtualLuckyBoxDB.get();
        luckybox.checkData();

        sc.luckybox.lastFreeAdsCount = luckybox.lastFreeAdsCount;
        sc.luckybox.nextFreeOpenDateTick = luckybox.nextFreeOpenDateTick;
        sc.luckybox.isFreeOpen = luckybox.isFreeOpen();
    }
}
