/*
 * Returns an empty normal continuous chest reply without reading the request or touching stored
 * data.
 */
using UnityEngine;

public class VirtualServerPostChestContinuousNormal : VirtualServerPost
{
    public VirtualServerPostChestContinuousNormal() { }

    public override string post(string sendPacket)
    {
        SC_ChestContinuousNormal sc = new SC_ChestContinuousNormal();
        return toJson(sc);
    }
}
