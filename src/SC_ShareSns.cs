using System;

/// <summary>
/// Share reply: 1 when the share paid a reward.
/// </summary>
[Serializable]
public class SC_ShareSns : SC_Base
{
    public int isGift;
}
