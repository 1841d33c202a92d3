/*
 * Reports the starter gift state by copying isReceive and coolTimeTick from the shared
 * VirtualStarterGiftDB record.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

// 스타터 팩
public class VirtualServerPostStarterGiftStatus : VirtualServerPost
{
    public override string post(string sendPacket)
    {        
        CS_StarterGiftReceiveStatus cs = fromJson<CS_StarterGiftReceiveStatus>(sendPacket);

        VirtualStarterGiftDB db = VirtualStarterGiftDB.get();

        SC_StarterGiftReceiveStatus sc = new SC_StarterGiftReceiveStatus();

        sc.isReceive = db.isReceive;
        sc.coolTimeTick = db.coolTimeTick;

        return toJson(sc);
    }
}
