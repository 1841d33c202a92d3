/*
 * Extends SC_Base with reward amounts and an adsNextGoldDate string.
 */
using System;

[Serializable]
public class SC_AdsGold : SC_Base
{
    public long reward_count;
    public int  cash;
    public long gold;
    public int  hook;
	public string adsNextGoldDate;
}
