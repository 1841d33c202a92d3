/*
 * Extends SC_Base with reward amounts and an adsNextHookDate string.
 */
using System;

[Serializable]
public class SC_AdsHook : SC_Base
{
    public long reward_count;
    public int  cash;
    public long gold;
    public int  hook;
	public string adsNextHookDate;
}
