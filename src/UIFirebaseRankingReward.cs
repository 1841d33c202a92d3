/*
 * Reward panel. set() shows the reward count for a ranking, and a tap asks FirebaseDatabaseManager
 * to mark the reward as received. That callback only stores its outcome in fields. Update picks it
 * up on a later frame: on success it sends the server reward request, on failure it shows a toast
 * and enables the button again. A successful server reply updates currency, refreshes the entrance
 * given to initialize, and hides the panel, so initialize must run before a claim succeeds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIFirebaseRankingReward : MonoBehaviour
{
    [SerializeField] UIButton m_button;
    [SerializeField] UILabel m_rewardValue;

    enum eReceiveResult
    {
        None,
        Success,
        Fail,
    }

    /// <summary>
    /// Written by the Firebase callback and read by Update, which acts on it once and then sets it
    /// back to None.
    /// </summary>
    eReceiveResult m_receiveResult = eReceiveResult.None;

    /// <summary>
    /// Holds the ranking reported by the callback until Update sends the request with it.
    /// </summary>
    int m_needRequestRewardRanking;

    UIFirebaseRankingEntrance m_entrance;
    public void initialize(UIFirebaseRankingEntrance entrance)
    {
        m_entrance = entrance;
    }

    void Update()
    {
        if (eReceiveResult.None == m_receiveResult)
        {
            return;
        }

        if (eReceiveResult.Success == m_receiveResult)
        {
            requestRankingReward(m_needRequestRewardRanking);
            m_needRequestRewardRanking = 0;
        }
        else if (eReceiveResult.Fail == m_receiveResult)
        {
            showReceiveRewardFailToast();
            m_button.isEnabled = true;
        }

        m_receiveResult = eReceiveResult.None;
    }

    void showReceiveRewardFailToast()
    {
        var message = SingletonMonoBehaviour<TableManager>.Instance.GetString("firebase_ranking_receive_reward_failed");
        // The toast stays for two seconds with no delay and no callback, and is queued.
        var duration = 2.0f;
        var delay = 0.0f;
        var callBack = (Delegate0)null;
        var isResetCount = true;
        var deleteTime = 0.5f;
        var isAddQueue = true;
        var npcGroup = string.Empty;
        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(message, Global.ToastType.two_msg,
            duration, delay, callBack, isResetCount, deleteTime, isAddQueue, npcGroup);
    }

    void requestRankingReward(int ranking)
    {
        var uidx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
        var admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;
        // On a success reply, currency and cash are updated, the entrance is re-checked and the
        // reward panel is hidden; an error reply goes to the default error handler.
        var tbReward = SingletonMonoBehaviour<TableManager>.Instance.getRankingReward(ranking);
        var items = new CS_RankingRewardItems();
        // Sends a single item built from the table's type and count; the count is cast to int.
        items.items.Add(new CS_RankingRewardItems.Item { itemType = tbReward.ItemType, itemCount = (int)tbReward.ItemCount });
        Zenderex.Network.Packet.RankingReward(uidx, admitCode, items, gameObject, (json) =>
        {
            // Any code other than ERR_NONE goes to the error handler, and the panel stays as it
            // is.
            if ((long) eServerError.ERR_NONE != (long) json["code"])
            {
                SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
                return;
            }

            setRecvCurrency(json);

            // Re-runs the entrance's level and status checks after the currency change.
            m_entrance.set();
            gameObject.SetActive(false);
        });
    }

    void setRecvCurrency(IDictionary json)
    {
        var appController = SingletonMonoBehaviour<AppController>.Instance;
        appController.RecvCommonCurrency(json);
		SingletonMonoBehaviour<ViewControllerManager>.Instance.UpdateCash();
    }

    public void set(int ranking)
    {
        gameObject.SetActive(true);
        var tbReward = SingletonMonoBehaviour<TableManager>.Instance.getRankingReward(ranking);
        m_rewardValue.text = string.Format("X {0}", Util.GetComma(tbReward.ItemCount));
    }

    public void onReward()
    {
        // Disabled first, so another tap cannot send a second claim while one is pending; a failed
        // claim enables it again.
        m_button.isEnabled = false;

        SA_Singleton<FirebaseDatabaseManager>.Instance.setRecieveReward((bool isSuccess, int ranking) =>
        {
            if (true == isSuccess)
            {
                // The ranking is stored before the result flag, so it is already in place when
                // Update sees Success.
                m_needRequestRewardRanking = ranking;
                m_receiveResult = eReceiveResult.Success;
            }
            else
            {
                m_receiveResult = eReceiveResult.Fail;
            }
        });
    }
}
