using System;

/// <summary>
/// Sale reply: the player's level, exp and balances after the sale, and whether a level-up gift waits.
/// </summary>
[Serializable]
public class SC_FishingSell : SC_Base
{
    public long exp;
    public int level;
    public long max_exp;
    public int hook;
    public int cash;
    public long gold;
    public int vip_level;
    public long vip_exp;
    public long vip_max_exp;
    public long auto_count;
    public long retry_count;
    public int isGift;
}
