/*
 * Extends SC_Base with currency and VIP totals, auto and retry counts, a store_idx and an int
 * isGift. Every field except isGift is a long.
 */
using System;

[Serializable]
public class SC_Payment : SC_Base
{
    public long cash;
    public long gold;
    public long hook;
    public long vip_level;
    public long vip_exp;
    public long vip_max_exp;
    public long auto_count;
    public long retry_count;

    public long store_idx;
    public int isGift;
}
