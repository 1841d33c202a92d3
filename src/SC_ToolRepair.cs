/*
 * Extends SC_Base with cash and gold plus an item's user index, type, index and count.
 */
using System;

[Serializable]
public class SC_ToolRepair : SC_Base
{
    public int    cash;
    public long   gold;
    public long   user_item_idx;
    public string item_type;
    public long   item_idx;
    public int item_count;
}
