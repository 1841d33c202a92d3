using System;
using System.Collections.Generic;

/// <summary>
/// Structured reward list of a ranking reward, sent as one JSON string; not a CS_Base packet itself.
/// </summary>
[Serializable]
public class CS_RankingRewardItems
{
    [Serializable]
    public class Item
    {
        public string itemType;
        public int itemCount;
    }

    public List<Item> items = new List<Item>();
}
