using System;
using System.Collections.Generic;

/// <summary>
/// What ten luxury chests gave, sent to the gift box.
/// </summary>
[Serializable]
public class SC_ChestContinuousLuxury : SC_Base
{
    [Serializable]
    public class PickUpObject
    {
        public string item_type;
        public long item_idx;
        public int item_count;
    }

    public List<PickUpObject> items = new List<PickUpObject>();
    public int isGift;
}
