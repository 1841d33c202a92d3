using System;

/// <summary>
/// 부스터에 대한 Virtual DB
/// </summary>
[Serializable]
public class VirtualBoosterDB : VirtualDB
{
    /// <summary>
    /// Tick values compared against DateTime.Now.Ticks, so they are local time; zero means never
    /// active.
    /// </summary>
    public long expireExpTick;
    public long expireGoldTick;

    public VirtualBoosterDB() { }

    public override string dbKey => "BoosterDB";

    /// <summary>
    /// 부스터에 대한 db를 가져온다
    /// </summary>
    /// <returns></returns>
    public static VirtualBoosterDB get()
    {
        return get<VirtualBoosterDB>("BoosterDB");
    }

    /// <summary>
    /// 부스터에 대한 db를 생성한다
    /// </summary>
    public static VirtualBoosterDB create(int uidx)
    {
        var db = new VirtualBoosterDB();

        create(db);

        return db;
    }

    /// <summary>
    /// 지금 경험치 적용 상태인지 여부
    /// </summary>
    /// <returns></returns>
    private bool isApplyExp()
    {
        // Inclusive comparison: the booster still counts as applied at exactly the expiry tick.
        return DateTime.Now.Ticks <= expireExpTick;
    }

    /// <summary>
    /// 지금 골드 적용 상태인지 여부
    /// </summary>
    /// <returns></returns>
    private bool isApplyGold()
    {
        return DateTime.Now.Ticks <= expireGoldTick;
    }

    public bool isApply(Global.eBooster boosterType)
    {
        if(boosterType == Global.eBooster.Exp)
        {
            return isApplyExp();
        }
        else if(boosterType == Global.eBooster.Gold)
        {
            return isApplyGold();
        }

        // Booster types other than Exp and Gold are never treated as applied.
        return false;
    }
}
