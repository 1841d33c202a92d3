/*
 * Extends SC_Base with one string field, enchant.
 */
using System;

[Serializable]
public class SC_ToolEnchant : SC_Base
{
    public string enchant;
}
