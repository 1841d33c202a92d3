/*
 * Extends SC_Base with cash and gold, both held as long.
 */
using System;

[Serializable]
public class SC_ItemUseGrowup : SC_Base
{
    public long cash;
    public long gold;
}
