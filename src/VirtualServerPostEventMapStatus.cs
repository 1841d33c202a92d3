/*
 * Reports an event map's open flag and close tick from the stored event map state and echoes the
 * requested map index back; nothing is checked or changed.
 */
using UnityEngine;

public class VirtualServerPostEventMapStatus : VirtualServerPost
{
    public VirtualServerPostEventMapStatus() { }

    public override string post(string sendPacket)
    {
        CS_EventMapStatus cs = fromJson<CS_EventMapStatus>(sendPacket);

        VirtualEventMapDB eventMapDB = VirtualEventMapDB.get();

        SC_EventMapStatus sc = new SC_EventMapStatus();

        sc.mapIdx = cs.mapIdx;
        sc.isOpen = eventMapDB.isOpen(cs.mapIdx);
        sc.closeTick = eventMapDB.getCloseTick(cs.mapIdx);

        return toJson(sc);
    }
}
