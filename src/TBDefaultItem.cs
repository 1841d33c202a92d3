/// <summary>
/// Starting inventory row loaded by TableManager; tools point at their enchant rows.
/// </summary>
public class TBDefaultItem
{
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public int ItemCount { get; set; }
    public string Equipped { get; set; }
}
