/// <summary>
/// The event package a popup shows: its store row.
/// </summary>
public class EventPackageData
{
    public long m_storeTableIdx;
}
