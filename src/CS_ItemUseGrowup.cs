/*
 * Adds a long item_idx and a long fish_idx to CS_Base.
 */
using System;

[Serializable]
public class CS_ItemUseGrowup : CS_Base
{
    public long item_idx;
    public long fish_idx;
}
