/// <summary>
/// Player level row loaded by TableManager: the exp that level needs.
/// </summary>
public class TBGameLevel
{
    public long Level { get; set; }
    public long NeedExp { get; set; }
}
