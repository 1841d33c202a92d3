using System;

/// <summary>
/// Asks when the first kept fish is full grown.
/// </summary>
[Serializable]
public class CS_MinimumMaxDateByWaterTanks : CS_Base
{
}
