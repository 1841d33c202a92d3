/*
 * Extends SC_Base with cash, gold and hook amounts plus an int isGift.
 */
using System;

[Serializable]
public class SC_GoldenTimeAcquireItem : SC_Base
{
    public int cash;
    public long gold;
    public int hook;
	public int isGift;
}
