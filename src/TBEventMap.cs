/// <summary>
/// Event map row loaded by TableManager: the map index it opens.
/// </summary>
public class TBEventMap
{
    public long Idx { get; set; }
    public int MapIdx { get; set; }
    /// <summary>
    /// The level it opens at, the gold one opening costs and how long, in seconds, it stays open.
    /// </summary>
    public int EntranceLevel { get; set; }
    public long EntranceGold { get; set; }
    public int ActiveTime { get; set; }
    /// <summary>
    /// The daily boost event: its start (local time), length in minutes and gold bonus in percent.
    /// </summary>
    public int Boost_event_hour { get; set; }
    public int Boost_event_minute { get; set; }
    public int Boost_event_duration { get; set; }
    public int Boost_value { get; set; }
}
