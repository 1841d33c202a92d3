using System;

/// <summary>
/// Extends the bag.
/// </summary>
[Serializable]
public class CS_BagExtend : CS_Base
{
}
