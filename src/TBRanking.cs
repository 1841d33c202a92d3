/// <summary>
/// Table row of ranking settings: index, request cool time, display cap.
/// </summary>
public class TBRanking
{
    public long Idx { get; set; }
    public long TodayRequestCoolTime { get; set; }
    public int DisplayMaxRank { get; set; }
}
