/// <summary>
/// Booster row loaded by TableManager: how long, in seconds, the gold and exp boosters last.
/// </summary>
public class TBBooster
{
    public long Idx { get; set; }
    public long GoldApplyTime { get; set; }
    public long ExpApplyTime { get; set; }
}
