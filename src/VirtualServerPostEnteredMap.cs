/*
 * Returns the map index the user last entered, falling back to map 1 when the DAO returns 0.
 */
using UnityEngine;

public class VirtualServerPostEnteredMap : VirtualServerPost
{
    public VirtualServerPostEnteredMap() { }

    public override string post(string sendPacket)
    {
        CS_EnteredMap cs = fromJson<CS_EnteredMap>(sendPacket);


        VirtualUserMapsDAO userMapsDAO = new VirtualUserMapsDAO();
        int mapIdx = userMapsDAO.readUserEnteredMap(cs.uidx);
        // A result of 0 is read as no entered map yet, so a new user starts on map 1.
        if(mapIdx == 0)
        {
            mapIdx = 1;
        }

        SC_EnteredMap sc = new SC_EnteredMap();
        sc.entered_map_idx = mapIdx;

        return toJson(sc);
    }
}
