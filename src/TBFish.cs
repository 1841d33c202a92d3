/// <summary>
/// Fish row loaded by TableManager: its type (n normal, b boss, m material), rare level, home map, size range and grow time.
/// </summary>
public class TBFish
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
    public string Type { get; set; }
    public int Rare { get; set; }
    public int MapIdx { get; set; }
    public double MinSize { get; set; }
    public double MaxSize { get; set; }
    public long GrowTime { get; set; }
}
