using LitJson;
using System;

/// <summary>
/// 공용에 대한 Virtual DB
/// </summary>
[Serializable]
public class VirtualCommonDB : VirtualDB
{
    public long aquariumIdx = 0;
    public long waterTankIdx = 0;
    public long itemIdx = 0;
    public long giftIdx = 0;
    public string clientVersion = string.Empty;

    public VirtualCommonDB() { }

    public override string dbKey => "CommonDB";

    /// <summary>
    /// 공용에 대한 db를 생성한다
    /// </summary>
    public static VirtualCommonDB create(int uidx)
    {
        var db = new VirtualCommonDB();

        db.aquariumIdx = 0;
        db.waterTankIdx = 0;
        db.itemIdx = 0;
        db.giftIdx = 0;
        // Records the build version that created this record, unlike the counters which start at
        // zero.
        db.clientVersion = AppSettings.Instance.CurrentBuild.version;

        create(db);

        return db;
    }

    /// <summary>
    /// 공용에 대한 db를 불러온다
    /// </summary>
    public static VirtualCommonDB get()
    {
        return get<VirtualCommonDB>("CommonDB");
    }

    /// <summary>
    /// 어항 고유번호를 발급한다
    /// </summary>
    /// <returns></returns>
    public long makeAquariumIdx()
    {
        // Increment before returning, so the first number issued is 1 and 0 never denotes an
        // issued index.
        ++aquariumIdx;
        // Only flags the record for saving; if the app stops before it is written, reloaded
        // counters could reissue numbers.
        update(this);

        return aquariumIdx;
    }

    /// <summary>
    /// 수조 고유번호를 발급한다
    /// </summary>
    /// <returns></returns>
    public long makeWaterTankIdx()
    {
        ++waterTankIdx;
        update(this);

        return waterTankIdx;
    }

    /// <summary>
    /// 아이템 고유번호를 발급한다
    /// </summary>
    /// <returns></returns>
    public long makeItemIdx()
    {
        // Each counter is independent, so an item and a gift can share the same number.
        ++itemIdx;
        update(this);

        return itemIdx;
    }

    /// <summary>
    /// 선물 고유번호를 발급한다
    /// </summary>
    /// <returns></returns>
    public long makeGiftIdx()
    {
        ++giftIdx;
        update(this);

        return giftIdx;
    }
}
