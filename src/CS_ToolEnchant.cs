using System;

/// <summary>
/// Enchant request; the field is called type here, not item_type.
/// </summary>
[Serializable]
public class CS_ToolEnchant : CS_Base
{
    public string type;
    /// <summary>
    /// Catalogue index of the tool that the enchant applies to.
    /// </summary>
    public long   item_idx;
}
