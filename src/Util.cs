#region

using System;
using System.Collections;
using UnityEngine;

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

    /// <summary>
    /// 1234567 as "1,234,567".
    /// </summary>
    public static string GetComma(long value)
    {
        return string.Format("{0:#,0}", value);
    }

    /// <summary>
    /// The component of the child (by path) of the object; null when there is none.
    /// </summary>
    public static T GetComponentInChildren<T>(GameObject parent, string childName) where T : Component
    {
        Transform child = parent.transform.Find(childName);
        return null == child ? null : child.GetComponent<T>();
    }

    /// <summary>
    /// The item's name from its table row; tools are named by the rod or reel of their enchant row.
    /// </summary>
    public static string GetItemName(string itemType, long itemIdx)
    {
        TableManager table = TableManager.Instance;
        string nameCode = null;
        switch (itemType)
        {
            case "rod":
                TBRodEnchant rod = table.GetRodEnchant(itemIdx);
                nameCode = null == rod ? null : table.GetRod(rod.RodIdx).NameCode;
                break;
            case "reel":
                TBReelEnchant reel = table.GetReelEnchant(itemIdx);
                nameCode = null == reel ? null : table.GetReel(reel.ReelIdx).NameCode;
                break;
            case "fish_line":
                nameCode = table.GetFishLine(itemIdx)?.NameCode;
                break;
            case "fish_bait":
                nameCode = table.GetFishBait(itemIdx)?.NameCode;
                break;
            case "ticket":
                nameCode = table.GetTicket(itemIdx)?.NameCode;
                break;
            case "currency":
                nameCode = table.GetCurrency(itemIdx)?.NameCode;
                break;
        }

        return null == nameCode ? string.Empty : table.GetString(nameCode);
    }

    /// <summary>
    /// Counts down to endTime on the label once a second ("hh:mm:ss", or what format makes of the
    /// hours, minutes and seconds left), then calls onEnd(true).
    /// </summary>
    public static IEnumerator coRemainTimeCheck(string endTime, UILabel label, int style, Action<bool> onEnd, Func<int, int, int, string> format = null)
    {
        DateTime end = DateTime.Parse(endTime);
        label.gameObject.SetActive(true);
        while (DateTime.Now < end)
        {
            TimeSpan remain = end - DateTime.Now;
            int hours = (int) remain.TotalHours;
            label.text = null == format ? string.Format("{0:d2}:{1:d2}:{2:d2}", hours, remain.Minutes, remain.Seconds) : format(hours, remain.Minutes, remain.Seconds);
            yield return new WaitForSeconds(1f);
        }

        if (null != onEnd)
        {
            onEnd(true);
        }
    }

    public static IEnumerator coRemainTimeCheck(string endTime, UILabel label, Global.REMAIN_STYLE style, Action<bool> onEnd, Func<int, int, int, string> format = null)
    {
        return coRemainTimeCheck(endTime, label, (int) style, onEnd, format);
    }

    /// <summary>
    /// The length of the animator's clip of that name; 0 when it has none.
    /// </summary>
    public static float getAnimationLength(Animator animator, string clipName)
    {
        foreach (AnimationClip clip in animator.runtimeAnimatorController.animationClips)
        {
            if (clip.name == clipName)
            {
                return clip.length;
            }
        }

        return 0f;
    }

    /// <summary>
    /// A fish line's length, 150 as "150m".
    /// </summary>
    public static string fishLineToStandardUnit(long length)
    {
        return string.Format("{0}m", length);
    }

    public static void DestroyChildAll(Transform parent)
    {
        foreach (Transform child in parent)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// The child (by path) of the object; null when there is none.
    /// </summary>
    public static GameObject GetGameObjectInChildren(GameObject parent, string childName)
    {
        Transform child = parent.transform.Find(childName);
        return null == child ? null : child.gameObject;
    }

    /// <summary>
    /// A rare level as stars, 3 as "★★★".
    /// </summary>
    public static string GetRare(int rare)
    {
        return new string('★', Math.Max(0, rare));
    }

    /// <summary>
    /// Seconds as "mm:ss".
    /// </summary>
    public static string GetFormatTime(int seconds)
    {
        return string.Format("{0:d2}:{1:d2}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// A fish size in hundredths of a centimetre, 1234 as "12.34cm".
    /// </summary>
    public static string fishSizeToStandardUnit(int size)
    {
        return string.Format("{0:0.00}cm", size / 100f);
    }
}
