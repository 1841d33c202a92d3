/// <summary>
/// Handles a cash-for-ad request. It refuses while the cash ad cooldown is active, then grants the
/// cash reward. The reply holds the reward amount, the user's current cash, gold and hook, and the
/// stored next cash date.
/// </summary>
public class VirtualServerPostAdsCash : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AdsCash cs = fromJson<CS_AdsCash>(sendPacket);
        
        // 3. 현재 보상을 줄 수 있는 시간인지 확인한다.
        VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();
        if(!logUserAdsRewardsDAO.isEnableCashDate())
        {
            return toError(eServerError.ERR_NOT_YET_WHATCH_ADS_TIME);
        }

        // 5. 보상을 지급한다.
        eServerError error;
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        long rewardCount = userGameDAO.receiveAdsCashReward(cs.uidx, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        // The ad log is read only after the reward is granted, so the reply shows the next cash
        // date as stored at that point.
        VirtualLogUserAdsRewardDB logUserAdsRewardDB = VirtualLogUserAdsRewardDB.get();

        // 응답패킷을 만든다.
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);
        SC_AdsCash sc = new SC_AdsCash();
        sc.reward_count = rewardCount;
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.hook = userGameDB.hook;
        sc.adsNextCashDate = logUserAdsRewardDB.nextCashDate;

        return toJson(sc);
    }
}
