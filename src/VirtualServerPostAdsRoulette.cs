/// <summary>
/// Handles a roulette ad. The roulette cooldown is checked unless the request is a retry, then the
/// reward is rolled and granted. The reply carries the amount, the balances, the next roulette date
/// and the chosen row.
/// </summary>
public class VirtualServerPostAdsRoulette : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_AdsRoulette cs = fromJson<CS_AdsRoulette>(sendPacket);
        
        // A retry skips the cooldown check and goes straight to granting.
        if (!cs.isRetry)
        {
            VirtualLogUserAdsRewardsDAO logUserAdsRewardsDAO = new VirtualLogUserAdsRewardsDAO();
            if (!logUserAdsRewardsDAO.isEnableRouletteDate())
            {
                return toError(eServerError.ERR_NOT_YET_WHATCH_ADS_TIME);
            }
        }

        eServerError error;
        VirtualUserGameDAO userGameDAO = new VirtualUserGameDAO();
        int selectRowId = 0;
        long rewardCount = userGameDAO.receiveAdsRouletteReward(cs.uidx, out selectRowId, out error);
        if (isFail(error))
        {
            return toError(error);
        }

        VirtualLogUserAdsRewardDB logUserAdsRewardDB = VirtualLogUserAdsRewardDB.get();

        VirtualUserGameDB userGameDB = userGameDAO.readUserGame(cs.uidx);
        SC_AdsRoulette sc = new SC_AdsRoulette();
        sc.reward_count = rewardCount;
        sc.cash = userGameDB.cash;
        sc.gold = userGameDB.gold;
        sc.hook = userGameDB.hook;
        sc.adsNextRouletteDate = logUserAdsRewardDB.nextRouletteDate;
        // This is the table row picked during the grant, returned alongside the amount.
        sc.selectRowId = selectRowId;

        return toJson(sc);
    }
}
