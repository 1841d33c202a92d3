/*
 * Returns the stored total fishing count and the upgrade-bonus received flag from the user game
 * record; the request packet is never read.
 */
using UnityEngine;

using encoding = System.Text.Encoding;

public class VirtualServerPostFishingCount : VirtualServerPost
{
    public VirtualServerPostFishingCount()
    {
    }

    public override string post(string sendPacket)
    {
		VirtualUserGameDB gameDB = VirtualUserGameDB.get();

        SC_FishingCount result = new SC_FishingCount();
        result.totalFishingCount = gameDB.totalFishingCount;
        result.isRecv = gameDB.isRecvUpgradeBonus;

        return toJson(result);
    }
}
