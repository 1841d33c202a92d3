/*
 * Marks the daily gift as reserved and stores the local time as text in reserveDate. The record is
 * then saved and an empty response is returned.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

/// <summary>
/// 데일리 선물
/// </summary>
public class VirtualServerPostTodayGiftReserve : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        VirtualTodayGiftDB db = VirtualTodayGiftDB.get();
        db.isReserved = true;
        db.reserveDate = System.DateTime.Now.ToString();
        VirtualDB.update(db);

        SC_TodayGiftReserve sc = new SC_TodayGiftReserve();
        return toJson(sc);
    }
}
