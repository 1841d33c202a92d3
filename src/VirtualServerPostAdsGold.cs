/// <summary>
/// Handles a gold-for-ad request. It refuses while the gold ad cooldown is active, then grants the
/// gold reward. The reply holds the amount, the user's cash, gold and hook, and the stored next
/// gold date.
/// </summary>
public class VirtualServerPostAdsGold : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AdsGold cs = fromJson<CS_AdsGold>(sendPacket);

        // 3. 현재 보상을 줄 수 있는 시간인지 확인한다.
        VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();
        if (!logUserAdsRewardsDAO.isEnableGoldDate())
        {
            return toError(eServerError.ERR_NOT_YET_WHATCH_ADS_TIME);
        }

        // 5. 보상을 지급한다.
        eServerError error;
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        long rewardCount = userGameDAO.receiveAdsGoldReward(cs.uidx, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        // The ad log is read after the grant, so the reply holds the next gold date as stored once
        // the reward is paid.
        VirtualLogUserAdsRewardDB logUserAdsRewardDB = VirtualLogUserAdsRewardDB.get();

        // 응답패킷을 만든다.
        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);
        SC_AdsGold sc = new SC_AdsGold();
        sc.reward_count = rewardCount;
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.hook = userGameDB.hook;
        sc.adsNextGoldDate = logUserAdsRewardDB.nextGoldDate;

        return toJson(sc);
    }
}
