/// <summary>
/// Chest row loaded by TableManager: a prize of a chest type (n normal, l luxury) with its weight Ptg.
/// </summary>
public class TBTreasureChest
{
    public long Idx { get; set; }
    public string ChestType { get; set; }
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public int ItemCount { get; set; }
    public int Ptg { get; set; }
}
