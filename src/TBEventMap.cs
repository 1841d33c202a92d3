/// <summary>
/// Event map row loaded by TableManager: the map index it opens.
/// </summary>
public class TBEventMap
{
    public long Idx { get; set; }
    public int MapIdx { get; set; }
}
