/*
 * Returns how many times the user has shared. It also returns three reward entries, each built
 * with currency, 1 and an amount read from the global keys sns_share_0 to sns_share_2.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

/// <summary>
/// 내어항 공유 모드로 진입할 때 정보 요청
/// </summary>
public class VirtualServerPostShareCount : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_ShareCount cs = fromJson<CS_ShareCount>(sendPacket);

        VirtualLogUserSNSSharesDAO plugin = new VirtualLogUserSNSSharesDAO();

        int readCount = plugin.getShareCountByUIdx(cs.uidx);

        SC_ShareCount sc = new SC_ShareCount();
        sc.count = readCount;

        sc.rewards.Add(new SC_ShareCount.Reward("currency", 1, TableManager.Instance.GetGlobalInt("sns_share_0")));
        sc.rewards.Add(new SC_ShareCount.Reward("currency", 1, TableManager.Instance.GetGlobalInt("sns_share_1")));
        sc.rewards.Add(new SC_ShareCount.Reward("currency", 1, TableManager.Instance.GetGlobalInt("sns_share_2")));

        return toJson(sc);
    }
}
