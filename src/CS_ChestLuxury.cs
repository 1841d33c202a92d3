using System;

/// <summary>
/// Opens one luxury chest.
/// </summary>
[Serializable]
public class CS_ChestLuxury : CS_Base
{
}
