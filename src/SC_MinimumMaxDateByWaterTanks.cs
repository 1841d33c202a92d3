using System;

/// <summary>
/// When the first kept fish is full grown; empty when none is growing.
/// </summary>
[Serializable]
public class SC_MinimumMaxDateByWaterTanks : SC_Base
{
    public string minimumMaxDateByWaterTanks;
}
