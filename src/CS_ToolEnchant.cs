using System;

/// <summary>
/// Enchant request: type is the enchant kind (VirtualConfigGame.ENCHANT_TYPE).
/// </summary>
[Serializable]
public class CS_ToolEnchant : CS_Base
{
    public string type;
    /// <summary>
    /// Inventory row of the tool that the enchant applies to.
    /// </summary>
    public long   item_idx;
}
