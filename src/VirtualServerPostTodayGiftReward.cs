/*
 * Pays out the daily gift for one claim. It refuses when checkReceived reports 1, then looks up
 * the row for the next gift number and adds that row's reward to the game record, doubled when the
 * client sends isAds. Finally it advances and saves the gift counter, and returns the balances
 * plus a preview of the row named by NextIdx.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

/// <summary>
/// 데일리 선물
/// </summary>
public class VirtualServerPostTodayGiftReward : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_TodayGiftReward cs = fromJson<CS_TodayGiftReward>(sendPacket);

        VirtualTodayGiftDB db = VirtualTodayGiftDB.get();
        if (db.checkReceived() == 1)
            return toError(eServerError.ERR_REWARD_ALREADY_PAID);

        long recvCount = db.recvTodayGiftCount + 1;
        TBTodayGift data = TableManager.Instance.getTodayGift(recvCount);
        if (data == null)
            return toError(eServerError.ERR_INVALID_DB_DATA);

        // An ad doubles the amount, so 100 becomes 200.
        int count = (int)data.ItemCount;
        if (cs.isAds == true)
            count *= 2;

        VirtualUserGameDB game = VirtualUserGameDB.get();
        game.addItem(data.ItemType, count);
        VirtualDB.update(game);

        // DateTime.Today is today's date at midnight, stored here as text.
        db.recvTodayGiftDate = System.DateTime.Today.ToString();
        // The counter wraps at the table size. With 7 gift rows, reaching 7 resets it to 0, so the
        // next claim starts again at row 1.
        db.recvTodayGiftCount++;
        if (db.recvTodayGiftCount >= TableManager.Instance.getTodayGiftCount())
            db.recvTodayGiftCount = 0;
        VirtualDB.update(db);

        // Both saves have already run when this lookup happens. An error here still leaves the
        // reward paid and the counter advanced.
        TBTodayGift nextData = TableManager.Instance.getTodayGift(data.NextIdx);
        if (nextData == null)
            return toError(eServerError.ERR_INVALID_DB_DATA);

        SC_TodayGiftReward sc = new SC_TodayGiftReward();
        sc.cash = game.cash;
        sc.gold = game.gold;
        sc.rewardType = data.ItemType;
        sc.rewardCount = count;
        sc.reserveItemType = nextData.ItemType;
        sc.reserveItemCount = nextData.ItemCount;

        return toJson(sc);
    }
}
