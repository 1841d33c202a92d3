using System;

/// <summary>
/// The bag size after an extend.
/// </summary>
[Serializable]
public class SC_BagExtend : SC_Base
{
    public int bag_size;
}
