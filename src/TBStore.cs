/// <summary>
/// Store row loaded by TableManager: cash (ItemType c, ItemCount of it) or a package (p, PackageIdx) sold for real money in the app store; OnlyOnce rows sell once.
/// </summary>
public class TBStore
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
    public string InfoCode { get; set; }
    public string GoogleProductId { get; set; }
    public string ItemType { get; set; }
    public int ItemCount { get; set; }
    public long PackageIdx { get; set; }
    public long Price { get; set; }
    public int OnlyOnce { get; set; }
    public int LimitLevel { get; set; }
}
