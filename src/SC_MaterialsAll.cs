/*
 * Extends SC_Base with an initially empty list of material index and count pairs, shaped like
 * SC_Materials.Material.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SC_MaterialsAll : SC_Base
{
    [Serializable]
    public class Material
    {
        public long material_idx;
        public long material_count;
    }

    public List<Material> materials = new List<Material>();
}
