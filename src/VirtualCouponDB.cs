using LitJson;
using System;
using System.Collections.Generic;

/// <summary>
/// 쿠폰에 대한 Virtual DB
/// </summary>
[Serializable]
public class VirtualCouponDB : VirtualDB
{
    public List<int> usedIdx;
    public VirtualCouponDB() { }

    public override string dbKey => "CouponDB";

    /// <summary>
    /// 쿠폰에 대한 db를 가져온다
    /// </summary>
    /// <returns></returns>
    public static VirtualCouponDB get()
    {
        return get<VirtualCouponDB>("CouponDB");
    }
    /// <summary>
    /// 쿠폰에 대한 db를 생성한다
    /// </summary>
    public static VirtualCouponDB create(int uidx)
    {
        var db = new VirtualCouponDB();
        // Only create initialises the list; a record built with the parameterless constructor
        // holds null here.
        db.usedIdx = new List<int>();

        // The list is used-coupon numbers; nothing here prevents duplicates.
        create(db);

        return db;
    }
}
