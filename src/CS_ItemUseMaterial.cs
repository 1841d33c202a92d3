/*
 * Adds one long item_idx to CS_Base; it defaults to zero.
 */
using System;

[Serializable]
public class CS_ItemUseMaterial : CS_Base
{
    public long item_idx;
}
