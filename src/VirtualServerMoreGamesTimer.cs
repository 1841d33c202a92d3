/*
 * Returns the next available date of every more-games entry for the client's timers.
 */
using UnityEngine;

public class VirtualServerMoreGamesTimer : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_MoreGamesTimer cs = fromJson<CS_MoreGamesTimer>(sendPacket);

        VirtualLogUserAdsRewardDB logUserAdsRewardDB = VirtualLogUserAdsRewardDB.get();
        // The list is created and saved on the first request, so the loop below never reads a null
        // list.
        if(logUserAdsRewardDB.moreGames == null)
        {
            logUserAdsRewardDB.createMoreGames();
            VirtualDB.update(logUserAdsRewardDB);
        }

        SC_MoreGamesTimer sc = new SC_MoreGamesTimer();

        for (int i = 0; i < logUserAdsRewardDB.moreGames.Count; i++)
        {
            SC_MoreGamesTimer.Data data = new SC_MoreGamesTimer.Data();
            data.idx = logUserAdsRewardDB.moreGames[i].idx;
            data.nextDate = logUserAdsRewardDB.moreGames[i].nextDate;
            // One response item is added per stored entry, in stored order.
            sc.datas.Add(data);
        }
        
        return toJson(sc);
    }
}
