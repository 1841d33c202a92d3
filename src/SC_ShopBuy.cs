using System;
using System.Collections.Generic;

/// <summary>
/// Shop purchase reply: the balances, the equipped items and tools, the bag count and the bag row of what was bought.
/// </summary>
[Serializable]
public class SC_ShopBuy : SC_Base
{
    public int cash;
    public long gold;
    public int hook;
    public List<SC_Lobby.Equipped> equipped = new List<SC_Lobby.Equipped>();
    public int user_item_count;
    public long user_item_idx;
    public long item_idx;
}
