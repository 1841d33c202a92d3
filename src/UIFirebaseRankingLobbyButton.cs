/*
 * Lobby button for the ranking event, built on UIWorldEventMap, whose lock flag, status request
 * and mapIdx it uses. coBoost polls every second whether a monster-map boost applies to mapIdx,
 * showing or hiding the boost label and moving the title to match. coRefresh re-runs the lock
 * check and the status request every three seconds. A click opens the ranking panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIFirebaseRankingLobbyButton : UIWorldEventMap
{
    [SerializeField] UILabel m_boost;
    [SerializeField] GameObject m_title;

    Coroutine m_coBoost;
    Coroutine m_coRefresh;
    float m_oriTitleY;

    void Start()
    {
        if (null != m_boost)
        {
            m_boost.text = string.Empty;
        }

        // Saves the title's designed Y before moving it to 0, so that Y can be restored when the
        // boost label appears.
        m_oriTitleY = m_title.transform.localPosition.y;
        syncTitlePosition(false);

        initialize();
    }
    public void startCoroutine()
    {
        startBoost();
        startRefresh();
    }

    void OnEnable()
    {
        // Unity stops coroutines when an object is disabled, so re-enabling restarts the boost
        // loop here; the refresh loop only starts through startCoroutine.
        startBoost();
    }

    public void refresh()
    {
        setLock();
        if (!m_isLocked)
        {
            requestEventMapStatus();
        }
    }

    void startBoost()
    {
        if (null == m_boost)
        {
            return;
        }

        // Stopping any existing loop first keeps a single boost coroutine running, even when both
        // OnEnable and startCoroutine call this.
        if (null != m_coBoost)
        {
            StopCoroutine(m_coBoost);
            m_coBoost = null;
        }

        m_coBoost = StartCoroutine(coBoost()); 
    }

    void startRefresh()
    {
        if (null != m_coRefresh)
        {
            StopCoroutine(m_coRefresh);
            m_coRefresh = null;
        }

        m_coRefresh = StartCoroutine(coRefresh());
    }

    IEnumerator coBoost()
    {
        while(true)
        {
            int goldWeight; 
            if (Util.isMonsterMapBoostEvent(mapIdx, out goldWeight))
            {
                // Toggles only on a change, so the title moves once per transition rather than
                // every second.
                if (m_boost.gameObject.activeSelf == false)
                {
                    m_boost.gameObject.SetActive(true);
                    syncTitlePosition(true);
                }
                
                m_boost.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("mybag_item_reel_des_01", goldWeight);
            }
            else if (m_boost.gameObject.activeSelf == true)
            {
                m_boost.gameObject.SetActive(false);
                syncTitlePosition(false);
            }

            yield return new WaitForSeconds(1);
        }
    }

    void syncTitlePosition(bool isActiveBoost)
    {
        // With the boost label shown, the title returns to its saved Y; without it, the title sits
        // at 0.
        var posY = isActiveBoost ? m_oriTitleY : 0f;
        m_title.transform.localPosition = new Vector3(0f, posY, 0);
    }

    IEnumerator coRefresh()
    {
        while (true)
        {
            refresh();
            yield return new WaitForSeconds(3);
        }
    }

    public override void onClick()
    {
        SingletonMonoBehaviour<ViewControllerManager>.Instance.CreateViewController("Panel(UIFirebaseRanking)", null, null);
    }
}
