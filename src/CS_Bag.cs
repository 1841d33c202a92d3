using System;

/// <summary>
/// Lists the bag.
/// </summary>
[Serializable]
public class CS_Bag : CS_Base
{
}
