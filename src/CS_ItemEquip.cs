/*
 * Adds two type strings and two long indexes to CS_Base.
 */
using System;

[Serializable]
public class CS_ItemEquip : CS_Base
{
    public string user_item_type;
    public string item_type;
    public long   user_item_idx;
    public long   item_idx;
}
