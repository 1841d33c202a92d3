/// <summary>
/// Reel row loaded by TableManager: its base enchant row and what it sells for in gold.
/// </summary>
public class TBReel
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
    public int Rare { get; set; }
    public long SellPrice { get; set; }
}
