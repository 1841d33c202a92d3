/// <summary>
/// One item of a package, loaded by TableManager.
/// </summary>
public class TBPackageItem
{
    public long PackageIdx { get; set; }
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public int ItemCount { get; set; }
}
