using System;

/// <summary>
/// What a luxury chest gave (sent to the gift box) and whether the open was free.
/// </summary>
[Serializable]
public class SC_ChestLuxury : SC_Base
{
    public string type;
    public long idx;
    public int count;
    public int isGift;
    public bool isFree;
}
