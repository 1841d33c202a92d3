/// <summary>
/// Attendance row loaded by TableManager: the reward of the n-th login of the week.
/// </summary>
public class TBAttendanceReward
{
    public int LoginCount { get; set; }
    public string ItemType { get; set; }
    public long ItemIdx { get; set; }
    public int ItemCount { get; set; }
}
