/// <summary>
/// Rod enchant row loaded by TableManager: the rod it belongs to and its durability.
/// </summary>
public class TBRodEnchant
{
    public long Idx { get; set; }
    public long RodIdx { get; set; }
    public long Durability { get; set; }
}
