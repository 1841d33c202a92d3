/// <summary>
/// Fishing map row loaded by TableManager: the level needed to enter it.
/// </summary>
public class TBMap
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
    public int LimitLevel { get; set; }
    public bool IsEventMap { get; set; }
}
