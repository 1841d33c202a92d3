/*
 * Adds store, region, product and receipt strings, plus a long store_idx, to CS_Base.
 */
using System;

[Serializable]
public class CS_Payment : CS_Base
{
	public string region;
	public string store;
    public long store_idx;
    public string p_id;
	public string receipt;
	public string signature;
}
