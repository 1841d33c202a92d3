/// <summary>
/// Golden time row loaded by TableManager.
/// </summary>
public class TBGoldenTime
{
    public long Idx { get; set; }
}
