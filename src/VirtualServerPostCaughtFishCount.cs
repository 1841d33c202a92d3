/*
 * Adds one to the stored total caught-fish count, saves it and returns the new total; the request
 * packet is never read.
 */
using UnityEngine;

public class VirtualServerPostCaughtFishCount : VirtualServerPost
{
    public VirtualServerPostCaughtFishCount() { }

    public override string post(string sendPacket)
    {
        VirtualUserGameDB userGameDB = VirtualUserGameDB.get();
        ++userGameDB.totalCaughtFishCount;
        VirtualDB.update(userGameDB);

        SC_CaughtFishCount sc = new SC_CaughtFishCount();
        sc.totalCaughtFishCount = userGameDB.totalCaughtFishCount;

        return toJson(sc);
    }
}
