/// <summary>
/// Golden time row loaded by TableManager: the item a golden time gives.
/// </summary>
public class TBGoldenTime
{
    public long Idx { get; set; }
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public long ItemCount { get; set; }
}
