/// <summary>
/// Today's gift row loaded by TableManager: the gift of the n-th day in a row (g, c or h) and the row after it.
/// </summary>
public class TBTodayGift
{
    public long Idx { get; set; }
    public string ItemType { get; set; }
    public long ItemCount { get; set; }
    public long NextIdx { get; set; }
}
