/*
 * For each map index the client sends, counts the fish species the user has caught on that map and
 * returns one entry per index, in request order.
 */
using UnityEngine;

public class VirtualServerPostCaughtFish : VirtualServerPost
{
    public VirtualServerPostCaughtFish() { }

    public override string post(string sendPacket)
    {
        CS_CaughtFish cs = fromJson<CS_CaughtFish>(sendPacket);

        VirtualLogUserCaughtFishesDAO logUserCaughtFishesDAO = new VirtualLogUserCaughtFishesDAO();

        SC_CaughtFish sc = new SC_CaughtFish();

        // Each index is narrowed from long to int for the lookup; a repeated index yields a
        // repeated entry.
        foreach(long mapIdx in cs.mapIdx)
        {
            SC_CaughtFish.CaughtFish caughtFish = new SC_CaughtFish.CaughtFish();
            caughtFish.mapIdx = mapIdx;
            caughtFish.caughtCount = logUserCaughtFishesDAO.readCaughtFishSpeciesCountByMap (cs.uidx, (int)mapIdx);
            sc.caughtFish.Add(caughtFish);
        }

        return toJson(sc);
    }
}
