/// <summary>
/// Daily ranking reward row loaded by TableManager: what a rank is paid (g, c or h).
/// </summary>
public class TBRankingReward
{
    public int Ranking { get; set; }
    public string ItemType { get; set; }
    public long ItemCount { get; set; }
}
