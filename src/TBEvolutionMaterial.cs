/// <summary>
/// Evolution row loaded by TableManager: the tool (type and enchant row) it evolves, the item the
/// evolution takes and the enchant row the tool becomes.
/// </summary>
public class TBEvolutionMaterial
{
    public class MaterialItem
    {
        public string MaterialItemType { get; set; }
        public long MaterialItemIdx { get; set; }
    }

    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public MaterialItem MaterialItemList { get; set; }
    public long EvolutionItemIdx { get; set; }
}
