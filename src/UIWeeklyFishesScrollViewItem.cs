/*
 * Shows one weekly fish target in a scroll list: its icon, name, the map it appears in, a grade
 * sprite, the reward amount and a status label with a claim button. Tapping the claim button opens
 * a confirmation box. Confirming plays a reward ad, and a successful ad sends a reward request to
 * the server. A success reply refreshes the status, currency and cash display, and shows a toast.
 * The fish index and grade stored by setData are what the request sends, so setData must run
 * before the claim flow.
 */
using System;
using UnityEngine;

public class UIWeeklyFishesScrollViewItem : MonoBehaviour {
    [SerializeField]
    private UITexture m_fishIcon;
    [SerializeField]
    private UILabel m_fishName;
    [SerializeField]
    private UILabel m_appearanceArea;
    [SerializeField]
    private UISprite m_grade;
    [SerializeField]
    private UILabel m_rewardCount;
    [SerializeField]
    private UILabel m_recvRewardLabel;
    [SerializeField]
    private UIButton m_recvRewardButton;

    /// <summary>
    /// Kept only so AdsCallback can send them with the reward request; an early return in setData
    /// leaves the previous values in place.
    /// </summary>
    private long m_fishIdx;
    private long m_fishGrade;

    static UIMessageBoxController.DelegateCancel cnn;

    public void setData(long fishIdx, long fishGrade, Global.eWeeklyFishesStatus status)
    {
        TBFish tb_fish = SingletonMonoBehaviour<TableManager>.Instance.GetFish(fishIdx);
        // An unknown fish index returns before any widget or stored field changes, so the item
        // keeps whatever it showed before.
        if(tb_fish == null)
        {
            return;
        }

        m_fishIdx = fishIdx;
        m_fishGrade = fishGrade;

        m_fishIcon.mainTexture = SingletonMonoBehaviour<ResourceManager>.Instance.LoadFishUIIcon(tb_fish.Idx);
        m_fishName.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(tb_fish.NameCode);
        // The grade number is appended to the prefix, e.g. grade 3 gives "icon_grade_03".
        m_grade.spriteName = "icon_grade_0" + fishGrade;
        // The same global value is shown as the amount in the confirmation box opened by
        // onRecvReward.
        m_rewardCount.text = string.Format("X {0}", SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("weekly_fishes_reward_count"));

        setAppearanceArea(fishIdx);
        setStatus(status);
    }

    private void setAppearanceArea(long fishIdx)
    {
        TBMap tb_map = SingletonMonoBehaviour<TableManager>.Instance.findMapFromFish(fishIdx);
        // With no map for this fish the label is blanked rather than left showing a dangling "text
        // : ".
        if(tb_map == null)
        {
            m_appearanceArea.text = string.Empty;
        }
        else
        {
            string appearance = SingletonMonoBehaviour<TableManager>.Instance.GetString("my_weekly_fishes_appearance");
            string mapName = SingletonMonoBehaviour<TableManager>.Instance.GetString(tb_map.NameCode);
            // Produces "<appearance text> : <map name>".
            m_appearanceArea.text = string.Format("{0} : {1}", appearance, mapName);
        }
    }

    public void onRecvReward()
    {
        // Only OK leads on to the ad; cancelling closes the box and nothing else happens.
        UIMessageBoxController.DelegateOk ok = delegate()
        { showAds(); };
        UIMessageBoxController.DelegateCancel cancel = delegate()
        { };

        string text = SingletonMonoBehaviour<TableManager>.Instance.GetString("advertising_bonus_02");
        string customContent = SingletonMonoBehaviour<TableManager>.Instance.GetString("roulette_msg_text");
        int rewardCount = SingletonMonoBehaviour<TableManager>.Instance.GetGlobalInt("weekly_fishes_reward_count");
        UIMessageBoxController mb = SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowMessageBox(text, customContent, gameObject, ok, cancel, Global.MessageBoxType.message_cash, rewardCount, 0, "Panel(MessageBox)");
        mb.setActiveAds (true);

    }

    void showAds()
    {
        // The reward request is not sent here; it is sent only from AdsCallback once the ad
        // reports back.
        AdManager.eResult result = SingletonMonoBehaviour<AdManager>.Instance.showPackage(AdCom.eAdType.Reward, AdsCallback);

        if (result == AdManager.eResult.Exhausted)
        {
            MessageBoxHelper.ShowAdsExhaustedMessage(gameObject);
        }
        else if (result == AdManager.eResult.InternetNotRechable)
        {
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(SingletonMonoBehaviour<TableManager>.Instance.GetDefaultOrString("need_connect_internet"), Global.ToastType.toast_default, 1.0f, 0.0f, null, true, 0.1f, true, string.Empty);
        }

        // Any result other than Success clears the pause-message-box flag, including results that
        // got no message above.
        if (AdManager.eResult.Success != result)
        {
            SingletonMonoBehaviour<ViewControllerManager>.Instance.isDontShowApplicationPauseMessageBox = false;
        }
    }

    void AdsCallback(AdCom.eCallBackResult result, AdCom.eAdCom adCom)
    {
        // Any callback result other than Success is dropped without a message or a request.
        if (result == AdCom.eCallBackResult.Success)
        {
            Zenderex.Network.Packet.WeeklyFishesReward(
                SingletonMonoBehaviour<AppController>.Instance.UIdx,
                SingletonMonoBehaviour<AppController>.Instance.AdmitCode,
                this.gameObject,
                m_fishIdx,
                m_fishGrade,
                PacketCallback);
        }
    }

    void PacketCallback(System.Collections.IDictionary json)
    {
        // Values are unboxed straight to long, so the reply must carry them as long or the cast
        // throws; code 1000 is success and every other code goes to the default error handler.
        long code = (long)json["code"];
        if(code == 1000L)
        {
            long fishIdx = (long)json["fish_idx"];
            long fishGrade = (long)json["fish_grade"];
            long rewardCount = (long)json["reward_count"];
            // The server's status replaces the local one, so the button and label follow what the
            // server reports after the claim.
            Global.eWeeklyFishesStatus result = (Global.eWeeklyFishesStatus)Convert.ToInt32(json["status"]);
            setStatus(result);

            SingletonMonoBehaviour<AppController>.Instance.RecvCommonCurrency(json);
            SingletonMonoBehaviour<ViewControllerManager>.Instance.UpdateCash();

            string name = SingletonMonoBehaviour<TableManager>.Instance.GetString("name_item_currency_cash");
            // The toast amount comes from the reply's reward_count, not from the global setting
            // shown before the claim.
            string toastMessage = SingletonMonoBehaviour<TableManager>.Instance.GetString("bomulbox_ui_text_05", name, Util.GetComma(rewardCount));
            SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(toastMessage, Global.ToastType.toast_default, 1.0f, 0.0f, null, true, 0.5f, true, string.Empty);
        }
        else
        {
            SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
        }
    }

    void setStatus(Global.eWeeklyFishesStatus status)
    {
        // A status that matches no case keeps these defaults: the button is disabled, the text is
        // white and the label is looked up with an empty key.
        bool buttonEnable = false;
        string text = string.Empty;
        Color textColor = Color.white;
        switch(status)
        {
            case Global.eWeeklyFishesStatus.unaccomplished:
                text = "my_weekly_fishes_unaccomplished";
                break;
            case Global.eWeeklyFishesStatus.accomplished:
                text = "my_weekly_fishes_recv_reward";
                // Only the accomplished status enables the claim button.
                buttonEnable = true;
                break;
            case Global.eWeeklyFishesStatus.rewardCompleted:
                text = "my_weekly_fishes_recv_reward_complete";
                textColor = Color.yellow;
                break;
        }

        m_recvRewardButton.isEnabled = buttonEnable;
        m_recvRewardLabel.text = SingletonMonoBehaviour<TableManager>.Instance.GetString(text);
        m_recvRewardLabel.color = textColor;
    }
}
