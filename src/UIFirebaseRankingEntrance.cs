/*
 * Drives the entrance button for event map 101. set() enables the button once the player's level
 * reaches the table's entrance level, then asks the server whether the map is open, and fills in
 * the gold cost label. The status reply, the countdown and the open reply all go through setOpen,
 * which keeps m_isOpen in step with whether the countdown or the cost is shown. A tap uses
 * m_isOpen: an open map requests the fishing ground directly, otherwise a message box offers to
 * pay the fee, and a paid open chains into the same fishing-ground request. Any reply code other
 * than 1000 goes to the default error handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIFirebaseRankingEntrance : MonoBehaviour
{
    [SerializeField] UIButton m_button;
    [SerializeField] UILabel m_coolTime;
    [SerializeField] GameObject m_cost;
    [SerializeField] UILabel m_costValue;

    Coroutine m_coEntranceCoolTime;

    bool m_isOpen = false;

    void Awake()
    {
        // The button stays disabled until set() has compared the player's level with the table.
        m_button.isEnabled = false;
    }

    public void set()
    {
        checkEntranceStatus();
        setEntranceCost();
    }

    void checkEntranceStatus()
    {
        // Starts with both the cost and the countdown hidden; only the status reply decides which
        // one shows.
        gameObject.SetActive(true);
        m_cost.SetActive(false);
        m_coolTime.gameObject.SetActive(false);

        var isActiveButton = false;
        var tbevent = SingletonMonoBehaviour<TableManager>.Instance.GetEventMap(getMapIdx());
        // Below the entrance level the button stays disabled and no status request is sent, so
        // m_isOpen keeps whatever value it had.
        if (SingletonMonoBehaviour<AppController>.Instance.Level >= tbevent.EntranceLevel)
        {
            isActiveButton = true;
            requestEventMapStatus();
        }

        m_button.isEnabled = isActiveButton;
    }

    protected void requestEventMapStatus()
    {
        Zenderex.Network.Packet.EventMapStatus(
            SingletonMonoBehaviour<AppController>.Instance.UIdx,
            SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
            getMapIdx(),
            gameObject,
            EventMapStatusCallBack
        );
    }

    void EventMapStatusCallBack(IDictionary json)
    {
        // Resets to closed first, so an error reply leaves the cost shown and a tap leads to the
        // pay prompt.
        setOpen(false);

        var code = (long)json["code"];
        switch(code)
        {
            case 1000L:
                {
                    var isOpen = (bool)json["isOpen"];
                    if (isOpen == true)
                    {
                        setOpen(true);
                        var closeTick = (long)json["closeTick"];
                        // Stops any running countdown so that two coroutines never write the same
                        // label.
                        if (null != m_coEntranceCoolTime)
                            StopCoroutine(m_coEntranceCoolTime);
                        m_coEntranceCoolTime = StartCoroutine(coEntranceCoolTime(closeTick));
                    }
                    else
                    {
                        m_cost.SetActive(true);
                    }
                }
                break;
            default:
                {
                    SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
                }
                break;
        }
    }

    IEnumerator coEntranceCoolTime(long closeTick)
    {
        m_coolTime.gameObject.SetActive(true);
        // The DateTime(long) constructor reads closeTick as ticks of 100 nanoseconds, and the
        // result is compared with local time.
        var closeDate = new System.DateTime(closeTick);
        while (true)
        {
            var remainTime = closeDate - System.DateTime.Now;
            // The cast truncates toward zero, so the loop ends only once TotalSeconds reaches -1
            // or less. Example: 125.7 s left gives 125, shown as "02:05"; minutes are not capped,
            // so 3700 s shows "61:40".
            var remainSecond = (int)remainTime.TotalSeconds;
            if (0 > remainSecond)
            {
                break;
            }

            var minute = remainSecond / 60;
            var second = remainSecond % 60;
            var remainTimeString = string.Format("{0:00}:{1:00}", minute, second);
            m_coolTime.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_remain_time", remainTimeString);
            yield return new WaitForSeconds(1);
        }

        // Clears the handle before marking the map closed, so the next status reply does not try
        // to stop a coroutine that has already finished.
        m_coEntranceCoolTime = null;
        setOpen(false);
    }

    void setOpen(bool isOpen)
    {
        // Open shows the countdown and hides the cost; closed does the reverse.
        m_isOpen = isOpen;
        m_coolTime.gameObject.SetActive(isOpen);
        m_cost.SetActive(!isOpen);
    }

    void setEntranceCost()
    {
        var tbevent = SingletonMonoBehaviour<TableManager>.Instance.GetEventMap(getMapIdx());
        // The label reads "X " followed by the entrance gold as formatted by Util.GetComma.
        var goldCost = Util.GetComma(tbevent.EntranceGold);
        m_costValue.text = string.Format("X {0}", goldCost);
    }

    public void onEntrance()
    {
        if (m_isOpen)
        {
            reqFishingGround();
        }
        else
        {
            showOpenMessageBox();
        }
    }

    protected void reqFishingGround()
    {
        Zenderex.Network.Packet.FishingGround(
            SingletonMonoBehaviour<AppController>.Instance.UIdx,
            SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
            getMapIdx(),
            gameObject,
            FishingGroundCallBack
        );
    }

    void FishingGroundCallBack(IDictionary json)
    {
        var code = (long)json["code"];
        switch (code)
        {
            case 1000L:
                {
                    SingletonMonoBehaviour<AppController>.Instance.RecvFishingGround(json);
                    // The played map index is taken from the reply, not from getMapIdx().
                    var mapIdx = (long)json["map_idx"];

                    // Resets the throw count, sets tour mode and the map, and primes the
                    // schedule's start multiplier and tide for it, all before the Game scene load
                    // is requested.
                    SingletonMonoBehaviour<AppController>.Instance.ThrowCount = 0;
                    SingletonMonoBehaviour<AppController>.Instance.GameMode = GameMode.Tour;
                    SingletonMonoBehaviour<AppController>.Instance.PlayMapIdx = mapIdx;
                    SingletonMonoBehaviour<ScheduleManager>.Instance.GetStartMul(SingletonMonoBehaviour<AppController>.Instance.PlayMapIdx, true);
                    SingletonMonoBehaviour<ScheduleManager>.Instance.GetStartTide(SingletonMonoBehaviour<AppController>.Instance.PlayMapIdx, true);
                    SingletonMonoBehaviour<AppController>.Instance.IsStartPackage = true;

                    SingletonMonoBehaviour<AppController>.Instance.LoadLevel("Game");
                }
                break;
            default:
                {
                    SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
                }
                break;
        }
    }

    void showOpenMessageBox()
    {
        UIMessageBoxController.DelegateOk ok = 
            () =>
            {
                reqEventMapOpen();
            };
        
        // Cancel has an empty handler; only OK sends the open request.
        UIMessageBoxController.DelegateCancel cancel =
            () =>
            {
            };

        var tbevent = SingletonMonoBehaviour<TableManager>.Instance.GetEventMap(getMapIdx());
        var message = SingletonMonoBehaviour<TableManager>.Instance.GetString("messagebox_information");
        var goldCost = Util.GetComma(tbevent.EntranceGold);

        string fee;
        string title;
        string description;
        // Map 100 would use the material texts; any other index, including the 101 that getMapIdx
        // returns, uses the S-grade texts.
        if (getMapIdx() == 100L)
        {
            title = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_material_title");
            description = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_material_description");
        }
        else
        {
            title = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_s_grade_title");
            description = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_s_grade_description");
        }

        // The fee string is formatted with the title, the description and the formatted gold cost
        // as its arguments.
        fee = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_map_event_fee", title, description, goldCost);

        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(message, fee, gameObject, ok, cancel,
           Global.MessageBoxType.message_default, 0, 0, "Panel(MessageBox)");
    }

    void reqEventMapOpen()
    {
        Zenderex.Network.Packet.EventMapOpen(
            SingletonMonoBehaviour<AppController>.Instance.UIdx,
            SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
            getMapIdx(),
            gameObject,
            (IDictionary json) =>
            {
                var code = (long)json["code"];
                switch(code)
                {
                    case 1000L:
                    {
                        // On success the new currency is applied and the cash display updated
                        // before the map is marked open.
                        SingletonMonoBehaviour<AppController>.Instance.RecvCommonCurrency(json);
                        SingletonMonoBehaviour<ViewControllerManager>.Instance.UpdateCash();
                        setOpen(true);
                        // Sends the fishing-ground request straight away, so the same tap that
                        // pays the fee also enters the map through FishingGroundCallBack.
                        Zenderex.Network.Packet.FishingGround(
                            SingletonMonoBehaviour<AppController>.Instance.UIdx, 
                            SingletonMonoBehaviour<AppController>.Instance.AdmitCode, 
                            getMapIdx(),
                            gameObject, 
                            FishingGroundCallBack);
                    }
                    break;
                    default:
                    {
                        SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
                    }
                    break;
                }
            });
    }

    long getMapIdx()
    {
        // Every request and table lookup in this class uses this fixed index.
        return 101L;
    }
}
