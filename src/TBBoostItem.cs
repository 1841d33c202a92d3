/// <summary>
/// Boost item row loaded by TableManager: its booster type (VirtualConfigGame.BOOSTER_TYPE) and value.
/// </summary>
public class TBBoostItem
{
    public long Idx { get; set; }
    public long Type { get; set; }
    public long Value { get; set; }
}
