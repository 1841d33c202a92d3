/*
 * Extends SC_Base with reward amounts and an adsNextCashDate string.
 */
using System;

[Serializable]
public class SC_AdsCash : SC_Base
{
    public long reward_count;
    public int  cash;
    public long gold;
    public int  hook;
	public string adsNextCashDate;
}
