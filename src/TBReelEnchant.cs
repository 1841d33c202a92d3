using System.Collections.Generic;

/// <summary>
/// Reel enchant row loaded by TableManager: the reel it belongs to and its durability.
/// </summary>
public class TBReelEnchant
{
    public long Idx { get; set; }
    public long ReelIdx { get; set; }
    public long Durability { get; set; }
    public int Level { get; set; }
    public long Damage { get; set; }
    public long OptionGold { get; set; }
    public long OptionExp { get; set; }
    public long OptionFeverSkill { get; set; }
    /// <summary>
    /// The row an enchant leads to (0 at the top), its gold price and its chance in percent.
    /// </summary>
    public long NextIdx { get; set; }
    public long EnchantPrice { get; set; }
    public int SuccessRate { get; set; }
    public List<TBOptionExplain> OptionExplainList { get; set; }
}
