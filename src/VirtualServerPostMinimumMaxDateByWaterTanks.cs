/*
 * Returns the value readMinimumMaxDateByWaterTank computes across the user's water tanks, wrapped
 * in SC_MinimumMaxDateByWaterTanks.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

// 가장 빨리 체력 찰 시간
public class VirtualServerPostMinimumMaxDateByWaterTanks : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_MinimumMaxDateByWaterTanks cs = fromJson<CS_MinimumMaxDateByWaterTanks>(sendPacket);

        VirtualUserWaterTanksDAO pluginWaterTank = new VirtualUserWaterTanksDAO();

        SC_MinimumMaxDateByWaterTanks sc = new SC_MinimumMaxDateByWaterTanks();
        sc.minimumMaxDateByWaterTanks = pluginWaterTank.readMinimumMaxDateByWaterTank(cs.uidx);

        return toJson(sc);
    }
}
