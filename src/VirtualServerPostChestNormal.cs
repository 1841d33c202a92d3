/*
 * Returns an empty normal chest reply; the request is ignored and no stored data is read or
 * changed.
 */
using UnityEngine;

public class VirtualServerPostChestNormal : VirtualServerPost
{
    public VirtualServerPostChestNormal() { }

    public override string post(string sendPacket)
    {
        SC_ChestNormal sc = new SC_ChestNormal();
        return toJson(sc);
    }
}
