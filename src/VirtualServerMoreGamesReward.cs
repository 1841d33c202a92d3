/*
 * Grants the reward for one more-games entry. The entry's availability is checked first, then the
 * reward is paid to the user and the entry's next date is stored. The reply carries the reward,
 * fresh balances and that next date.
 */
using UnityEngine;

public class VirtualServerMoreGamesReward : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_MoreGamesReward cs = fromJson<CS_MoreGamesReward>(sendPacket);
        
        // 3. 시청 가능한지 체크
        VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();
        if (!logUserAdsRewardsDAO.isEnableMoreGamesDate(cs.idx))
        {
            return toError(eServerError.ERR_CAN_NOT_REWARD);
        }

        // 5. 보상을 지급한다.
        eServerError error;
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        long rewardCount;
        string rewardType;
        // The next date is saved only after the reward succeeds, so a failed payout leaves the
        // entry available to try again.
        userGameDAO.receiveMoreGamesReward(cs.uidx, out rewardCount, out rewardType, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        // 6. 다음날짜를 저장해둔다.
        // Returns the new next date for this entry, which the client uses for its timer.
        string nextDate = logUserAdsRewardsDAO.setNextMoreGamesDate(cs.idx);

        // 응답패킷을 만든다.
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);
        SC_MoreGamesReward sc = new SC_MoreGamesReward();
        sc.idx = cs.idx;
        sc.reward_count = rewardCount;
        sc.reward_type = rewardType;
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.hook = userGameDB.hook;
        sc.nextDate = nextDate;
        // This reply always reports a gift.
        sc.isGift = (int)Global.eAdsIsGiftCode.yes;
        return toJson(sc);
    }
}
