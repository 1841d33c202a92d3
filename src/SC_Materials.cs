/*
 * Extends SC_Base with one nested Item holding type, idx and count, plus a list of material index
 * and count pairs.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_Materials : SC_Base
{
    [Serializable]
    public class Item
    {
        public string type;
        public long   idx;
        public long   count;
    }
    /// <summary>
    /// Starts as a non-null Item whose fields keep their defaults until they are assigned.
    /// </summary>
    public Item item = new Item();

    [Serializable]
    public class Material
    {
        public long material_idx;
        public long material_count;
    }
    public List<Material> materials = new List<Material>();
}
