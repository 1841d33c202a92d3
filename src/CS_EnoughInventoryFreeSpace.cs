/*
 * Pairs a serializable list of item type and index entries with a CS_Base subclass that carries
 * its items only as a single string.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class CS_EnoughInventoryFreeSpaceItems
{
    [Serializable]
    public class Item
    {
        public string itemType;
        public long itemIdx;
    }

    public List<Item> items = new List<Item>();
}

[Serializable]
public class CS_EnoughInventoryFreeSpace : CS_Base
{
    public string items;
}
