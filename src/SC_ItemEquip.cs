/*
 * Extends SC_Base with an item's user index, type, index and count.
 */
using System;

[Serializable]
public class SC_ItemEquip : SC_Base
{
    public long user_item_idx;
    public string item_type;
    public long   item_idx;
    public int    item_count;
}
