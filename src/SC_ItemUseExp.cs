/*
 * Extends SC_Base with cash, gold and hook amounts, level and exp figures, VIP level and exp
 * figures, and an int isGift.
 */
using System;

[Serializable]
public class SC_ItemUseExp : SC_Base
{
    public int cash;
    public long gold;
    public int hook;
    public int  level;
    public long exp;
    public long max_exp;
    public int  vip_level;
    public long vip_exp;
    public long vip_max_exp;
	public int	isGift;
}
