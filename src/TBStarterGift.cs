/// <summary>
/// Starter gift row loaded by TableManager: the wait, in seconds, before the gift can be taken.
/// </summary>
public class TBStarterGift
{
    public long Idx { get; set; }
    public long CoolTime { get; set; }
}
