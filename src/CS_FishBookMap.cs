/*
 * Adds one int map_idx to CS_Base; it defaults to zero.
 */
using System;

[Serializable]
public class CS_FishBookMap : CS_Base
{
    public int map_idx;
}
