/*
 * Answers a contest start request with an empty reply, ignoring the request and touching no stored
 * data.
 */
using UnityEngine;

public class VirtualServerPostContestGo : VirtualServerPost
{
    public VirtualServerPostContestGo() { }

    public override string post(string sendPacket)
    {
        SC_ContestGo sc = new SC_ContestGo();
        return toJson(sc);
    }
}
