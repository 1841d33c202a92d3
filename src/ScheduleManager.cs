using System.Collections.Generic;

/// <summary>
/// The fishing schedule of each map: the catch multiplier (mul) and the tide a fishing starts with.
/// </summary>
public class ScheduleManager : SingletonMonoBehaviour<ScheduleManager>
{
    private readonly Dictionary<long, long> m_startMuls = new Dictionary<long, long>();
    private readonly Dictionary<long, long> m_startTides = new Dictionary<long, long>();

    /// <summary>
    /// The map's starting multiplier; isReset starts the map's schedule over at 1.
    /// </summary>
    public long GetStartMul(long mapIdx, bool isReset)
    {
        if (isReset || false == m_startMuls.ContainsKey(mapIdx))
        {
            m_startMuls[mapIdx] = 1;
        }
        return m_startMuls[mapIdx];
    }

    /// <summary>
    /// The map's starting tide; isReset starts the map's schedule over at 1.
    /// </summary>
    public long GetStartTide(long mapIdx, bool isReset)
    {
        if (isReset || false == m_startTides.ContainsKey(mapIdx))
        {
            m_startTides[mapIdx] = 1;
        }
        return m_startTides[mapIdx];
    }
}
