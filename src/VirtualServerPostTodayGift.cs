/*
 * Previews the next daily gift. The gift record is checked and saved, then the reward of the table
 * row for the next gift number is returned along with the reserved flag.
 */
using UnityEngine;                          // JsonUtility 사용 시 이거

/// <summary>
/// 데일리 선물
/// </summary>
public class VirtualServerPostTodayGift : VirtualServerPost
{
    public override string post(string sendPacket)
    {
        VirtualTodayGiftDB db = VirtualTodayGiftDB.get();
        db.checkReserve();  // 없는 경우를 대비하여 체크 한번.
        VirtualDB.update(db);

        // The next gift is the received count plus 1. With 0 gifts received, row 1 is looked up,
        // and a missing row returns ERR_UNKNOWN.
        long recvCount = db.recvTodayGiftCount + 1;

        TBTodayGift data = TableManager.Instance.getTodayGift(recvCount);
        if (data == null)
            return toError(eServerError.ERR_UNKNOWN);

        SC_TodayGift sc = new SC_TodayGift();

        sc.isReserved = db.isReserved;
        sc.itemType = data.ItemType;
        sc.itemCount = data.ItemCount;

        return toJson(sc);
    }
}
