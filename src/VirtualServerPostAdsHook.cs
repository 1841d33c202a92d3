/// <summary>
/// Handles a hook-for-ad request the same way as the cash and gold ads. The hook cooldown is
/// checked first, then the hook reward is granted and the balances plus the next hook date are
/// returned.
/// </summary>
public class VirtualServerPostAdsHook : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AdsHook cs = fromJson<CS_AdsHook>(sendPacket);

        VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();
        if (!logUserAdsRewardsDAO.isEnableHookDate())
        {
            return toError(eServerError.ERR_NOT_YET_WHATCH_ADS_TIME);
        }

        eServerError error;
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        long rewardCount = userGameDAO.receiveAdsHookReward(cs.uidx, out error);
        // A failed grant returns before the ad log is read, so no next date is sent.
        if (isFail(error))
        {
            return toError(error);
        }

        VirtualLogUserAdsRewardDB logUserAdsRewardDB = VirtualLogUserAdsRewardDB.get();

        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);
        SC_AdsHook sc = new SC_AdsHook();
        sc.reward_count = rewardCount;
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.hook = userGameDB.hook;
        sc.adsNextHookDate = logUserAdsRewardDB.nextHookDate;

        return toJson(sc);
    }
}
