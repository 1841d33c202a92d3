using System.Collections.Generic;

/// <summary>
/// Fish bait row loaded by TableManager: its grade and rare bonuses ("key|bonus", empty for none).
/// </summary>
public class TBFishBait
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
    public string OptionGrade { get; set; }
    public string OptionRare { get; set; }
    public long SellPrice { get; set; }
    public List<TBOptionExplain> OptionExplainList { get; set; }
}
