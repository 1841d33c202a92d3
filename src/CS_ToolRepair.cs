/*
 * Adds an item_type string and an item_idx long to CS_Base.
 */
using System;

[Serializable]
public class CS_ToolRepair : CS_Base
{
    public string item_type;
    public long   item_idx;
}
