/*
 * Lobby button for the starter gift. It stays hidden until the server's status reply arrives, then
 * shows itself with a countdown only if the gift has not been received. The tick value from the
 * server becomes m_coolTime. A click passes that time as text to the gift popup, and the popup's
 * returned dictionary hides the button once it reports a claim.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenderex;

public class UIStarterGiftButton : UILobbyLeftButton
{
    [SerializeField] UILabel m_coolTimeText;                // 스타터 선물 남은시간 텍스트

    private Coroutine m_coRunCoolTime;
    private DateTime m_coolTime;                            // 스타터 선물 남은시간 타임틱

    void Start()
    {
        // Hiding first means the button appears only when callbackStatus finds the gift unclaimed.
        this.gameObject.SetActive(false);
        requestStatus();
    }

    // 스타터 선물 상태 체크
    private void requestStatus()
    {
        long uidx = AppController.Instance.UIdx;
        string admitCode = AppController.Instance.AdmitCode;
        Zenderex.Network.Packet.StarterGiftStatus(
            uidx, admitCode, gameObject, callbackStatus
        );
    }

    private void callbackStatus(IDictionary json)
    {
        // These are unboxing casts, so "code" and "coolTimeTick" must arrive boxed as long and
        // "isReceive" as bool, or an InvalidCastException is thrown.
        long resultCode = (long)json["code"];
        if (resultCode == (long) eServerError.ERR_NONE)
        {
            bool isReceive = (bool)json["isReceive"];
            long coolTimeTick = (long)json["coolTimeTick"];

            if (isReceive)
            {
                setInactive();
            }
            else
            {
                setActive();
                runCoolTime(coolTimeTick);
            }
        }
        else
        {
            AppController.Instance.DefaultErrorHandler(json);
        }
    }

    // 서버에서 내려온 쿨타임(Tick 값)을 DateTime형으로 변환하여 쿨타임 진행.
    private void runCoolTime(long coolTimeTick)
    {
        // The tick count is read as a local DateTime and compared with DateTime.Now. An end time
        // already in the past only hides the countdown text, but m_coolTime keeps the value for
        // the popup.
        m_coolTime = new DateTime(coolTimeTick);
        if (m_coolTime < DateTime.Now)
        {
            stopCoolTime();
            return;
        }

        // The handle is kept so stopCoolTime can stop this coroutine, whether it ends on its own
        // (isEnd true) or the end time had already passed.
        m_coRunCoolTime = StartCoroutine(Util.coRemainTimeCheck(m_coolTime.ToString()
                                                              , m_coolTimeText, -1
                                                              , (isEnd) => { if (isEnd) { stopCoolTime(); } }));
    }

    private void setInactive()
    {
        this.gameObject.SetActive(false);
        sortHorizontalObjects();
    }

    private void setActive()
    {
        this.gameObject.SetActive(true);
        sortHorizontalObjects();
    }

    private void stopCoolTime()
    {
        // The handle is null when the expired-time path called this without ever starting a
        // coroutine.
        if (m_coRunCoolTime != null)
        {
            StopCoroutine(m_coRunCoolTime);
            m_coRunCoolTime = null;
        }

        m_coolTimeText.gameObject.SetActive(false);
    }

    public void onClick()
    {
        openStarterGiftPopup();
    }

    // 스타터 선물 팝업 띄우기 (쿨타임 넘겨줌.)
    private void openStarterGiftPopup()
    {
        // 파라미터
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        // The popup reads this back with DateTime.Parse, so both sides rely on the same culture's
        // date format.
        parameters.Add("coolTime", m_coolTime.ToString());

        SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController(
            "Panel(UIStarterGiftPopup)"
            , parameters
            , new ViewController.OnIntentCallBack(StarterGiftPopupCallback)
        );
    }

    public void StarterGiftPopupCallback(Dictionary<string, object> dic)
    {
        // Only a true "isReceive" hides the button. A null dictionary, a missing key or false
        // leaves the button and its countdown as they are.
        if (dic != null)
        {
            if (dic.ContainsKey("isReceive"))
            {
                bool isReceive = (bool)dic["isReceive"];
                if (isReceive)
                {
                    setInactive();
                }
            }
        }
    }
}
