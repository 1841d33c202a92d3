/// <summary>
/// Currency row loaded by TableManager (VirtualConfigGame.CURRENCY_IDX): its name.
/// </summary>
public class TBCurrency
{
    public long Idx { get; set; }
    public string NameCode { get; set; }
}
