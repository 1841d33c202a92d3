/*
 * Tells the client whether an event map has closed; a map index that is not an event map always
 * reports false.
 */
using UnityEngine;

public class VirtualServerPostEventMapCloseCheck : VirtualServerPost
{
    public VirtualServerPostEventMapCloseCheck() { }

    public override string post(string sendPacket)
    {
        CS_EventMapCloseCheck cs = fromJson<CS_EventMapCloseCheck>(sendPacket);

        VirtualEventMapDB eventMapDB = VirtualEventMapDB.get();

        SC_EventMapCloseCheck sc = new SC_EventMapCloseCheck();

        if(eventMapDB.isEventMap(cs.mapIdx))
        {
            // Only event maps have their close tick checked.
            sc.isClose = eventMapDB.checkCloseTick(cs.mapIdx);
        }
        else
        {
            sc.isClose = false;
        }

        return toJson(sc);
    }
}
