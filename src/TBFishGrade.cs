/// <summary>
/// Fish grade row loaded by TableManager: one fish at one grade.
/// </summary>
public class TBFishGrade
{
    public long Idx { get; set; }
    public long FishIdx { get; set; }
    public int Grade { get; set; }
    public long Exp { get; set; }
    public long Gold { get; set; }
}
