using System.Collections.Generic;

/// <summary>
/// Rod enchant row loaded by TableManager: the rod it belongs to and its durability.
/// </summary>
public class TBRodEnchant
{
    public long Idx { get; set; }
    public long RodIdx { get; set; }
    public long Durability { get; set; }
    public int Level { get; set; }
    public long Damage { get; set; }
    public long OptionPowerSkill { get; set; }
    /// <summary>
    /// "grade|bonus", e.g. "a|10"; empty for none. OptionRare is "rare|bonus".
    /// </summary>
    public string OptionGrade { get; set; }
    public string OptionRare { get; set; }
    /// <summary>
    /// The row an enchant leads to (0 at the top), its gold price and its chance in percent.
    /// </summary>
    public long NextIdx { get; set; }
    public long EnchantPrice { get; set; }
    public int SuccessRate { get; set; }
    public List<TBOptionExplain> OptionExplainList { get; set; }
}
