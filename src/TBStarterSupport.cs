/// <summary>
/// Starter support row loaded by TableManager: the gold and cash it gives.
/// </summary>
public class TBStarterSupport
{
    public long Gold { get; set; }
    public long Cash { get; set; }
}
