/*
 * Returns the user's package list from the shared VirtualPackageDB. It uses the same getSCPackages
 * call as the lobby response and serializes with JsonUtility.ToJson directly.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

/// <summary>
/// 첫구매보상
/// </summary>
public class VirtualServerPostPackage : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_Package cs = fromJson<CS_Package>(sendPacket);

        VirtualPackageDB package = VirtualPackageDB.get();
        
        SC_Package sc = new SC_Package();
        sc.packages = package.getSCPackages(cs.uidx);
        
        return JsonUtility.ToJson(sc);
    }
}
