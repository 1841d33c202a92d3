using System;

/// <summary>
/// Takes the attendance reward of a day of the week.
/// </summary>
[Serializable]
public class CS_AttendanceReward : CS_Base
{
    public int day;
}
