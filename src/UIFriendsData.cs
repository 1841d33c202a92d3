/// <summary>
/// One friend as the friend screens show it.
/// </summary>
public class UIFriendsData
{
    public long m_friendIdx;
    public string m_pfName;
    public int m_level;
}
