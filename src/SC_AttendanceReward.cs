using System;

/// <summary>
/// Attendance reward reply: the balances; the reward went to the gift box.
/// </summary>
[Serializable]
public class SC_AttendanceReward : SC_Base
{
    public long gold;
    public int cash;
    public int hook;
    public int isGift;
}
