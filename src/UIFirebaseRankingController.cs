/*
 * Drives the Firebase ranking popup. The first CreateContents hides the panels, shows a loader and
 * asks FirebaseDatabaseManager for the ranking. The fetch callback only raises m_isNeedRefresh;
 * Update then rebuilds the list, the player's own row, the reset countdown and the reward or
 * entrance panel on the next frame. The countdown coroutine ticks every second until the reset
 * time, then fetches again after a short delay, which leads back through the same refresh path.
 * The intent key hide_entrance suppresses the entrance, the reward panel and that automatic
 * refetch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIFirebaseRankingController : ViewController
{
    [SerializeField]
    private UIPanel m_scrollViewPanel;
    [SerializeField]
    private UIGrid m_scrollViewGrid;
    [SerializeField]
    private GameObject m_scrollItemPrefab;
    [SerializeField]
    private UILabel m_rankingCoolTime;
    [SerializeField]
    private UIFirebaseRankingMyData m_myRankingData;
    [SerializeField]
    private UIFirebaseRankingEntrance m_entrance;
    [SerializeField]
    private UIFirebaseRankingReward m_reward;

    [SerializeField]
    private GameObject m_loading;

    private bool m_isCheckCreateContents;
    private bool m_isHideEntrance;
    private bool m_isNeedRefresh;

    override public void CreateContents()
    {
        if (Intent != null)
        {
            if (Intent.ContainsKey("hide_entrance"))
            {
                m_isHideEntrance = true;
                m_entrance.gameObject.SetActive(false);
            }
            // Intent is cleared so the same options are not applied again on a later
            // CreateContents.
            Intent = null;
        }

        // Initial setup and the first fetch run once per instance; later CreateContents calls only
        // handle the intent.
        if (!m_isCheckCreateContents)
        {
            m_isCheckCreateContents = true;

            // The reward panel is linked to the entrance before both are hidden.
            m_reward.initialize(m_entrance);

            m_rankingCoolTime.gameObject.SetActive(false);
            m_myRankingData.setActive(false);
            m_entrance.gameObject.SetActive(false);
            m_reward.gameObject.SetActive(false);

            m_loading.SetActive(true);
            getRanking(false);
        }
    }

    private long getMapIdx()
    {
        return 101L;
    }

    private void Update()
    {
        // The flag is lowered first, so one refresh happens per completed fetch.
        if (m_isNeedRefresh)
        {
            m_isNeedRefresh = false;
            m_loading.SetActive(false);

            // Each refresh starts a new countdown coroutine.
            setResetTime();
            setRanking();
            checkReward();
        }
    }

    private void setResetTime()
    {
        StartCoroutine(coResetTime());        
    }

    private IEnumerator coResetTime()
    {
        m_rankingCoolTime.gameObject.SetActive(true);

        // 외부 서버( firebase ) 랭킹 초기화 되는 데이트 타임 
        long clientResetTick = SA_Singleton<FirebaseDatabaseManager>.Instance.getClientResetTime();
        
        // The manager's value is used as DateTime ticks and compared against local time.
        System.DateTime clientResetDate = new System.DateTime(clientResetTick);
        while (true)
        {
            System.TimeSpan ts = clientResetDate - System.DateTime.Now;
            int remainSecond = (int)ts.TotalSeconds;

            // Once the reset time has passed the loop ends; the refetch starts only when the
            // entrance is not hidden.
            if (remainSecond <= 0)
            {
                if (!m_isHideEntrance)
                {
                    StartCoroutine(coGetRanking());
                }
                break;
            }
            else
            {
                // Hours and minutes left: 3725 s gives 1 and 2.
                int hour = remainSecond / 3600;
                int minute = (remainSecond % 3600) / 60;
                // Under one minute left would read 0 hours 0 minutes, so it is shown as 1 minute;
                // for example, 45 seconds left gives 0 and 1.
                if( hour == 0 && minute == 0 )
                {                    
                    minute = 1;
                }
                m_rankingCoolTime.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("firebase_ranking_cooltime", hour, minute);
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    private IEnumerator coGetRanking()
    {
        // Holds the label at 0 hours 1 minute during the five-second wait before fetching.
        m_rankingCoolTime.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("firebase_ranking_cooltime", 0, 1);

        yield return new WaitForSeconds(5.0f);

        m_myRankingData.setActive(false);
        m_entrance.gameObject.SetActive(false);
        m_reward.gameObject.SetActive(false);
        // The refetch passes true for isImmediately, unlike the first load.
        getRanking(true);
    }

    private void getRanking(bool isImmediately)
    {
        SA_Singleton<FirebaseDatabaseManager>.Instance.getRanking(isImmediately, (bool isSuccess) =>
        {
            // The result flag is ignored, so the view also refreshes after a failed fetch.
            m_isNeedRefresh = true;
        });
    }

    private void setRanking()
    {
        // Old rows are destroyed, then one row per entry of today's list is added in the list's
        // order.
        Util.DestroyChildAll(m_scrollViewGrid.gameObject.transform);

        FirebaseRankingDatas datas = SA_Singleton<FirebaseDatabaseManager>.Instance.todayRanking.datas;
        List<FirebaseRankingData>.Enumerator enumerator = datas.getDataEnumerator();
        while (enumerator.MoveNext())
        {
            FirebaseRankingData data = enumerator.Current;
            GameObject resultItem = NGUITools.AddChild(m_scrollViewGrid.gameObject, m_scrollItemPrefab);
            UIFirebaseRankingScrollItem item = resultItem.GetComponent<UIFirebaseRankingScrollItem>();
            item.setData(data);
        }
        m_scrollViewGrid.Reposition();
        m_scrollViewPanel.GetComponent<UIScrollView>().ResetPosition();

        m_myRankingData.setData(SA_Singleton<FirebaseDatabaseManager>.Instance.myRankingData);
    }

    private void checkReward()
    {
        if (m_isHideEntrance)
        {
            return;
        }

        // If yesterday's reward applies, the reward panel shows yesterday's rank; otherwise the
        // entrance panel is set up.
        bool isYdaRewardReceived = SA_Singleton<FirebaseDatabaseManager>.Instance.isYdaRankingReward();
        if (isYdaRewardReceived)
        {
            int ydaMyRanking = SA_Singleton<FirebaseDatabaseManager>.Instance.getYdaMyRanking();
            m_reward.set(ydaMyRanking);
        }
        else
        {
            m_entrance.set();
        }
    }

    public void onClose()
    {
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }
}
