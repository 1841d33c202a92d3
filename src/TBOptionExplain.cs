/// <summary>
/// One line of an item's option text, as the item rows list them.
/// </summary>
public class TBOptionExplain
{
    public string ExplainFullString { get; set; }
}
