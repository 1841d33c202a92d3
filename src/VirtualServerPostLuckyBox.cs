/*
 * Returns the lucky box state. checkData runs on the shared lucky box record first, then its
 * free-ads count, next free open tick and isFreeOpen result are copied into SC_LuckyBox.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

/// <summary>
/// 럭키 박스
/// </summary>
public class VirtualServerPostLuckyBox : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        CS_LuckyBox cs = fromJson<CS_LuckyBox>(sendPacket);

        // 정보 가져와서
        VirtualLuckyBoxDB luckybox = VirtualLuckyBoxDB.get();
        luckybox.checkData();

        // 결과 전송
        SC_LuckyBox sc = new SC_LuckyBox();
        sc.lastFreeAdsCount = luckybox.lastFreeAdsCount;
        sc.nextFreeOpenDateTick = luckybox.nextFreeOpenDateTick;
        sc.isFreeOpen = luckybox.isFreeOpen();

        return toJson(sc);
    }
}
