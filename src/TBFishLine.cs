/// <summary>
/// Fish line row loaded by TableManager.
/// </summary>
public class TBFishLine
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
    public long SellPrice { get; set; }
    public int Rare { get; set; }
    public long Damage { get; set; }
    /// <summary>
    /// In metres.
    /// </summary>
    public long Length { get; set; }
}
