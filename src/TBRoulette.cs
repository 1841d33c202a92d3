/// <summary>
/// Ad roulette row loaded by TableManager: a prize in gold (g), cash (c) or hooks (h) with its weight Ptg.
/// </summary>
public class TBRoulette
{
    public long Idx { get; set; }
    public string ItemType { get; set; }
    public int ItemCount { get; set; }
    public int Ptg { get; set; }
}
