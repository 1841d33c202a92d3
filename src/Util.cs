#region

using System;

#endregion

/// <summary>
/// Helpers shared by the screens and the virtual server.
/// </summary>
public static class Util
{
    /// <summary>
    /// Whether the event map's daily boost event is on now; boostValue is its bonus in percent, or
    /// 0 when it is off or the map is no event map.
    /// </summary>
    public static bool isMonsterMapBoostEvent(long mapIdx, out int boostValue)
    {
        boostValue = 0;
        TBEventMap eventMap = TableManager.Instance.GetEventMap(mapIdx);
        if (null == eventMap)
        {
            return false;
        }

        DateTime start = DateTime.Today.AddHours(eventMap.Boost_event_hour).AddMinutes(eventMap.Boost_event_minute);
        if (DateTime.Now < start || DateTime.Now >= start.AddMinutes(eventMap.Boost_event_duration))
        {
            return false;
        }

        boostValue = eventMap.Boost_value;
        return true;
    }
}
