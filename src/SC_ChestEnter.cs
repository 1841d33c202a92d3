using System;

/// <summary>
/// How many normal and luxury chest keys the player has.
/// </summary>
[Serializable]
public class SC_ChestEnter : SC_Base
{
    public int normal;
    public int luxury;
}
