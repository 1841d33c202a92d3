/*
 * Grants the share reward while the user's share count is below share_my_fish_reward_count. In
 * that case the current count is passed to giveShareReward and isGift is set to 1.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

/// <summary>
/// 내어항 공유하기 버튼 눌렀을 때 보상
/// </summary>
public class VirtualServerPostShareSns : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_ShareSns cs = fromJson<CS_ShareSns>(sendPacket);

        VirtualLogUserSNSSharesDAO plugin = new VirtualLogUserSNSSharesDAO();

        int readCount = plugin.getShareCountByUIdx(cs.uidx);

        SC_ShareSns sc = new SC_ShareSns();

        // With a limit of 3, counts 0 to 2 are rewarded. A count of 3 or more skips the reward and
        // leaves isGift unset.
        if ( readCount >= TableManager.Instance.GetGlobalInt("share_my_fish_reward_count"))
        {
            // Do nothing. 보상 없음.
        }
        else
        {
            VirtualUserGameDAO pluginGame = new VirtualUserGameDAO();
            pluginGame.giveShareReward(cs.uidx, readCount);

            sc.isGift = 1;
        }
        return toJson(sc);
    }
}
