using System;

/// <summary>
/// Opens ten luxury chests for nine keys.
/// </summary>
[Serializable]
public class CS_ChestContinuousLuxury : CS_Base
{
}
