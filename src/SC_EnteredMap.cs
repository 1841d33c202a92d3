using System;

/// <summary>
/// The map the player last entered.
/// </summary>
[Serializable]
public class SC_EnteredMap : SC_Base
{
    public int entered_map_idx;
}
