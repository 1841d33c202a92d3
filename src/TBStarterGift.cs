/// <summary>
/// Starter gift row loaded by TableManager: the gift and the wait, in seconds, before it is free to take.
/// </summary>
public class TBStarterGift
{
    public long Idx { get; set; }
    public long CoolTime { get; set; }
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public int ItemCount { get; set; }
}
