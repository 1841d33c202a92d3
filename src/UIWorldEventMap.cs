/*
 * Drives one event-map button. It locks the button when the player's level is below the map's
 * entrance level. When unlocked, it asks the server whether the map is open and, if so, runs a
 * countdown to the close time. A click does nothing if the map is locked or already being played.
 * Otherwise an open map goes straight to a fishing-ground request, and a closed one first shows a
 * paid-entry confirmation that opens it. A successful fishing-ground reply switches the app to
 * Tour mode and loads the Game scene. m_isOpen and m_isLocked carry state between these steps, so
 * initialize must run before clicks are accepted.
 */
using System.Collections;
using UnityEngine;

public class UIWorldEventMap : MonoBehaviour
{
    /// <summary>
    /// Cast to int for table lookups and requests, and showOpenMessageBox picks its strings by
    /// whether this is Material or anything else.
    /// </summary>
    [SerializeField] private Global.eEventMapIdx m_mapIdx = Global.eEventMapIdx.Material;
    [SerializeField] private UILabel m_remainTime;
    [SerializeField] private UILabel m_lockLevel;
    [SerializeField] private GameObject m_lock;
    [SerializeField] private UIButton m_button;

    /// <summary>
    /// Handle of the running countdown, kept so initialize can stop it. It is reset to null when
    /// the countdown finishes.
    /// </summary>
    private Coroutine m_coRemainTime = null;

    protected bool m_isOpen = false;
    /// <summary>
    /// Starts true so onClick ignores clicks until setLock has run.
    /// </summary>
    protected bool m_isLocked = true;

    /// <summary>
    /// Widens the enum's int value to long so it can be compared with PlayMapIdx, which is set from
    /// a long JSON field.
    /// </summary>
    protected long mapIdx
    {
        get { return (int)m_mapIdx; }
    }

    /// <summary>
    /// Stops any earlier countdown and hides the timer before asking again, so repeated calls do
    /// not leave two countdowns writing the label. The status request is sent only when setLock has
    /// found the map unlocked.
    /// </summary>
    public virtual void initialize()
    {
        stopCoRemainTime();
        setLock();
        setOpen(false);

        if (false == m_isLocked ) {
            Zenderex.Network.Packet.EventMapStatus(
                SingletonMonoBehaviour<AppController>.Instance.UIdx,
                SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
                (int)m_mapIdx,
                gameObject,
                EventMapStatusCallBack
                );
        }

    }

    /// <summary>
    /// A strict less-than test against EntranceLevel. With level 9 and entrance 10 the map locks
    /// and the label shows the level text followed by "10", while level 10 unlocks it. m_button is
    /// optional, but m_lock and m_lockLevel must be assigned.
    /// </summary>
    protected void setLock()
    {
        var eventMap = SingletonMonoBehaviour<TableManager>.Instance.GetEventMap((int)m_mapIdx);

        if ( SingletonMonoBehaviour<AppController>.Instance.Level < eventMap.EntranceLevel )
        {
            m_isLocked = true;
            m_lock.SetActive(true);
            m_lockLevel.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("common_level_text") + eventMap.EntranceLevel.ToString();
            if (null != m_button)
            {
                m_button.isEnabled = false;
            }
        }
        else
        {
            m_isLocked = false;
            m_lock.SetActive(false);
            if (null != m_button)
            {
                m_button.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// Sends the same status request as initialize, but without the lock check or the countdown
    /// reset.
    /// </summary>
    protected void requestEventMapStatus()
    {
        Zenderex.Network.Packet.EventMapStatus(
            SingletonMonoBehaviour<AppController>.Instance.UIdx,
            SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
            (int)m_mapIdx,
            gameObject,
            EventMapStatusCallBack
            );
    }

    private void EventMapStatusCallBack(IDictionary json)
    {
        // Hiding first means an error reply or a closed map leaves the timer hidden.
        setOpen(false);
        long code = (long)json["code"];
        if (code == (long) eServerError.ERR_NONE)
        {
            var isOpen = (bool)json["isOpen"];
            if (isOpen)
            {
                setOpen(true);
                // closeTick is read as DateTime ticks and compared against local DateTime.Now in
                // the countdown.
                var closeTick = (long)json["closeTick"];
                m_coRemainTime = StartCoroutine(coRemainTime(closeTick));
            }
        }
        else
        {
            SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
        }
    }

    private void setOpen(bool isOpen)
    {
        m_isOpen = isOpen;
        m_remainTime.gameObject.SetActive(isOpen);
    }

    private void stopCoRemainTime()
    {
        if (null != m_coRemainTime)
        {
            StopCoroutine(m_coRemainTime);
            m_coRemainTime = null;
        }
    }

    /// <summary>
    /// Updates the label about once a second. Minutes are not capped at 60, so 3725 seconds shows
    /// "62:05". The int cast truncates toward zero, so a remaining -0.5 s still shows "00:00", and
    /// the loop stops only at -1 or below.
    /// </summary>
    private IEnumerator coRemainTime(long closeTick)
    {
        System.DateTime closeDate = new System.DateTime(closeTick);
        while (true)
        {
            var remainTime = closeDate - System.DateTime.Now;
            var remainSecond = (int)remainTime.TotalSeconds;
            if ( 0 > remainSecond )
            {
                break;
            }

            var m = remainSecond / 60;
            var s = remainSecond % 60;

            var timeString = string.Format("{0:00}:{1:00}", m, s);
            m_remainTime.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_remain_time", timeString);
            // WaitForSeconds uses scaled time, so the refresh rate follows Time.timeScale.
            yield return new WaitForSeconds(1);
        }
        m_coRemainTime = null;
        setOpen(false);
    }

    public virtual void onClick()
    {
        if (m_isLocked)
        {
            return;
        }

        // Clicking the map the player is already in does nothing.
        if ( AppController.Instance.PlayMapIdx == mapIdx )
        {
            return;
        }

        if (m_isOpen)
        {
            reqFishingGround();
        }
        else
        {
            showOpenMessageBox();
        }
    }

    /// <summary>
    /// Stores the reply first, then takes PlayMapIdx from the server's map_idx and resets the throw
    /// count and mode. Scene loading is the last step, after all the state it depends on has been
    /// set.
    /// </summary>
    private void FishingGroundCallBack(IDictionary json)
    {
        long code = (long)json["code"];
        if (code == (long) eServerError.ERR_NONE)
        {
            AppController.Instance.RecvFishingGround(json);
            var mapIdx = (long)json["map_idx"];
            AppController.Instance.ThrowCount = 0;
            AppController.Instance.GameMode = GameMode.Tour;
            AppController.Instance.PlayMapIdx = mapIdx;
            ScheduleManager.Instance.GetStartMul(AppController.Instance.PlayMapIdx, true);
            ScheduleManager.Instance.GetStartTide(AppController.Instance.PlayMapIdx, true);
            AppController.Instance.IsStartPackage = true; 
            AppController.Instance.LoadLevel("Game");
        }
        else
        {
            SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
        }
    }

    /// <summary>
    /// Cancel does nothing, and OK pays through reqEventMapOpen. The fee text is built from the
    /// header, the description and the comma-formatted EntranceGold.
    /// </summary>
    protected void showOpenMessageBox()
    {
        UIMessageBoxController.DelegateOk confirm = () => { reqEventMapOpen(); };
        UIMessageBoxController.DelegateCancel cancel = () => { };

        var eventMap = SingletonMonoBehaviour<TableManager> .Instance.GetEventMap((int)m_mapIdx);
        var title = SingletonMonoBehaviour<TableManager>.Instance.GetString("messagebox_information");

        var consume_cash = Util.GetComma(eventMap.EntranceGold);
        string header;
        string subTitle;
        string message;
        if (m_mapIdx == Global.eEventMapIdx.Material)
        {
            header = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_material_title");
            message = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_material_description");

        }
        else 
        {
            header = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_s_grade_title");
            message = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_s_grade_description");

        }

        subTitle = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_fee", header, message, consume_cash);

        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(title, subTitle, gameObject, confirm, cancel);
    }

    /// <summary>
    /// On success it refreshes currency and the cash display, marks the map open and then chains
    /// straight into the fishing-ground request. No countdown is started on this path.
    /// </summary>
    void reqEventMapOpen()
    {
        Zenderex.Network.Packet.EventMapOpen(
            SingletonMonoBehaviour<AppController>.Instance.UIdx,
            SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
            (int)m_mapIdx,
            gameObject,
            (IDictionary json) =>
            {
                long code = (long)json["code"];
                if (code == (long) eServerError.ERR_NONE)
                {
                    SingletonMonoBehaviour<AppController>.Instance.RecvCommonCurrency(json);
                    SingletonMonoBehaviour<ViewControllerManager>.Instance.UpdateCash();
                    setOpen(true);
                    Zenderex.Network.Packet.FishingGround(
                        SingletonMonoBehaviour<AppController>.Instance.UIdx,
                        SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
                        (int)m_mapIdx,
                        gameObject,
                        FishingGroundCallBack
                        );
                }
                else
                {
                    SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
                }
            }
            );
    }

    /// <summary>
    /// Used when the map is already open, skipping the paid open step.
    /// </summary>
    protected void reqFishingGround()
    {
        Zenderex.Network.Packet.FishingGround(
            SingletonMonoBehaviour<AppController>.Instance.UIdx,
            SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
            (int)m_mapIdx,
            gameObject,
            FishingGroundCallBack
            );
    }
}
