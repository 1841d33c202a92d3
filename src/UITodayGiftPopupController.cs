/*
 * Runs a daily-gift popup: on first creation it dims nothing, starts a looping glow, and asks the
 * server for today's gift. The reply sets one of three display states, an icon and a count.
 * Claiming the gift, either directly or after a rewarded ad, credits currency, plays an effect,
 * and switches the same popup to offer a reservation. Confirming that reservation shows a toast
 * and closes the popup. The server calls can happen only in that order, because each button
 * appears only in the state that the previous reply set.
 */
using UnityEngine;
using System.Collections;

public class UITodayGiftPopupController : ViewController {

    [SerializeField]
    private GameObject m_block;

    [SerializeField]
    private UILabel m_title1;

    [SerializeField]
    private UILabel m_title2;

    [SerializeField]
    private UISprite m_itemIcon;

    [SerializeField]
    private UILabel m_itemCount;

    [SerializeField]
    private GameObject m_recvButton;

    [SerializeField]
    private GameObject m_reserveButton;

    [SerializeField]
    private UISprite m_glow;
    
    /// <summary>
    /// Starts at None, the enum's default, so the first setState call with any real state always
    /// rebuilds the labels and buttons.
    /// </summary>
    private eState m_state;

    /// <summary>
    /// Guards against a second CreateContents call, which would start a second glow coroutine and
    /// send a duplicate gift request.
    /// </summary>
    private bool m_isCheckCreateContents = false;

    //===============================================================================
    //. Main Logic
    //===============================================================================
    public override void CreateContents()
    {
        if(m_isCheckCreateContents == false)
        {
            m_isCheckCreateContents = true;

            m_block.SetActive(false);
            StartCoroutine(coGlow());

            requestTodayGift();
        }
    }

    //. server packet
    private void requestTodayGift()
    {
        long uIdx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
        string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;

        Zenderex.Network.Packet.TodayGift(uIdx, admitCode, gameObject, (json) =>
        {
            // Only code 1000 counts as success here. Every other code goes to the app's default
            // error handler, and the popup stays in its current state.
            long code = (long)json["code"];
            if (code == 1000L)
            {
                string itemType = (string)json["itemType"];
                long itemCount = (long)json["itemCount"];
                bool isReserved = (bool)json["isReserved"];

                // The reserved flag only picks the title layout. Both of these states show the
                // receive button.
                if(isReserved)
                {
                    setState(eState.RecvReserved);
                }
                else
                {
                    setState(eState.RecvNotReserved);
                }
                
                setItemIcon(itemType);
                setItemCount(itemCount);
            }
            else
            {
                SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
            }
        });
    }

    private void onClose()
    {
        SingletonMonoBehaviour<ViewControllerManager>.Instance.RemoveViewController(this);
    }

    //. UI value update
    private void setState(eState state)
    {
        // Setting the same state again returns early without touching the labels or buttons.
        if(m_state == state)
        {
            return;
        }
        else
        {
            m_state = state;
        }

        // Both buttons are hidden first, so each state shows at most one of them: receive or
        // reserve. None would show neither.
        m_recvButton.SetActive(false);
        m_reserveButton.SetActive(false);

        if(state == eState.RecvNotReserved)
        {
            m_title2.text = string.Empty;
            m_title1.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("today_gift");
            m_recvButton.SetActive(true);
        }
        else if(state == eState.RecvReserved)
        {
            m_title1.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("today_gift");
            m_title2.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("today_gift_reservation_item");
            m_recvButton.SetActive(true);
        }
        else if(state == eState.Reserve)
        {
            m_title1.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("today_gift_reserve");
            m_title2.text = SingletonMonoBehaviour<TableManager>.Instance.GetString("today_gift_reserve_description");
            m_reserveButton.SetActive(true);
        }
    }

    private void setItemIcon(string itemType)
    {
        // Only "g" and "c" are mapped. Any other type leaves the sprite as it was, which may be
        // the previous gift's icon.
        switch(itemType)
        {
            case "g":
                m_itemIcon.spriteName = "Daily_Icon_Gold";
            break;

            case "c":
                m_itemIcon.spriteName = "Daily_Icon_Diamond";
            break;
        }
    }

    private void setItemCount(long itemCount)
    {
        // For example, a count of 12000 is shown as "X " followed by Util.GetComma(12000).
        m_itemCount.text = string.Format("X {0}", Util.GetComma(itemCount));
    }

    //. server packet
    public void onRecvNormalClick()
    {
        requestTodayGiftReward(false);
    }

    public void onRecvAdsClick()
    {
        showAds();
    }

    public void onRecvReserveClick()
    {
        requestTodayGiftReserve();
    }

    private void showAds()
    {
        m_block.SetActive(true);

        // If the ad starts, the block stays active until adsCallback runs. For any result other
        // than the two checked below, nothing else happens here.
        AdManager.eResult result = SingletonMonoBehaviour<AdManager>.Instance.showPackage(AdCom.eAdType.Reward, adsCallback);
        // An exhausted ad supply and no connection both fall back to the normal claim with isAds
        // false, so the player still gets the gift without the ad bonus.
        if(result == AdManager.eResult.Exhausted)
        {
            m_block.SetActive(false);
            requestTodayGiftReward(false);
        }
        else if(result == AdManager.eResult.InternetNotRechable)
        {
            m_block.SetActive(false);
            requestTodayGiftReward(false);
        }
    }

    private void adsCallback(AdCom.eCallBackResult result, AdCom.eAdCom adCom)
    {
        // Only a completed ad claims the ad bonus with isAds true; otherwise the popup stays open.
        m_block.SetActive(false);

        if (result == AdCom.eCallBackResult.Success)
            requestTodayGiftReward(true);
    }

    private void requestTodayGiftReserve()
    {
        long uIdx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
        string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;

        Zenderex.Network.Packet.TodayGiftReserve(uIdx, admitCode, gameObject, (json) =>
        {
            long code = (long)json["code"];
            if (code == 1000L)
            {
                string message = SingletonMonoBehaviour<TableManager>.Instance.GetString("today_gift_reserve_done");
                // The toast arguments match those in setRecvCurrency except the last value, which
                // is 0.5 here and 2.0 there.
                SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(message, 
                                                                                Global.ToastType.toast_default, 
                                                                                1.0f,
                                                                                0.0f,
                                                                                null,
                                                                                true,
                                                                                0.5f);
            }
            else
            {
                SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
            }

            // Runs after both the success and the error branch, so the popup closes whatever the
            // server answers.
            onClose();
        });
    }

    private void requestTodayGiftReward(bool isAds)
    {
        long uIdx = SingletonMonoBehaviour<AppController>.Instance.UIdx;
        string admitCode = SingletonMonoBehaviour<AppController>.Instance.AdmitCode;

        Zenderex.Network.Packet.TodayGiftReward(uIdx, admitCode, isAds, gameObject, (json) =>
        {
            long code = (long)json["code"];
            if (code == 1000L)
            {
                // Currency is credited and the toast is shown before the state change. The reply
                // then supplies the reservation item, which replaces the icon and count just
                // claimed.
                setRecvCurrency(json);

                setState(eState.Reserve);

                string reserveItemType = (string)json["reserveItemType"];
                long reserveItemCount = (long)json["reserveItemCount"];

                setItemIcon(reserveItemType);
                setItemCount(reserveItemCount);
            }
            else
            {
                SingletonMonoBehaviour<AppController>.Instance.DefaultErrorHandler(json);
            }
        });
    }

    private void setRecvCurrency(System.Collections.IDictionary json)
    {
        // The shared app handler reads the currency fields of the reply, and then the cash display
        // is refreshed.
        SingletonMonoBehaviour<AppController>.Instance.RecvCommonCurrency(json);
        SingletonMonoBehaviour<ViewControllerManager>.Instance.UpdateCash();

        string rewardType = (string)json["rewardType"];
        long rewardCount = (long)json["rewardCount"];

        string effectName = string.Empty;
        string rewardName = string.Empty;
        // A reward type other than "c" or "g" leaves both names empty. The lookups and the effect
        // path that follow then use empty keys.
        switch(rewardType)
        {
            case "c":
                rewardName = "name_item_currency_cash";
                effectName ="Effect_Diamond";
            break;

            case "g":
                rewardName = "name_item_currency_gold";
                effectName ="Effect_GoldCoin";
            break;
        }

        string showGoldName = SingletonMonoBehaviour<TableManager>.Instance.GetString(rewardName);
        // Fills the reward-toast template with the localized currency name and the comma-formatted
        // count.
        string message = SingletonMonoBehaviour<TableManager>.Instance.GetString("bomulbox_ui_text_05", showGoldName, Util.GetComma(rewardCount));
        SingletonMonoBehaviour<ViewControllerManager>.Instance.ShowToast(message, 
                                                                        Global.ToastType.toast_default, 
                                                                        1f,
                                                                        0f,
                                                                        null,
                                                                        true,
                                                                        2.0f);

        loadEffect(effectName);
    }

    private void loadEffect(string effectName)
    {
        // The effect is parented to the popup's parent rather than the popup itself, so it stays
        // on screen after onClose removes the popup.
        Transform transform = this.transform.parent;
        GameObject target = Resources.Load<GameObject>("Effect/"+effectName);
        GameObject effectResource = Instantiate(target) as GameObject;
        effectResource.transform.parent = transform;
        effectResource.transform.localPosition = Vector3.zero;
        effectResource.transform.localScale = Vector3.one;

        // Each effect instance is destroyed 3 seconds after it spawns, whatever its own animation
        // length.
        Destroy(effectResource, 3.0f);
    }

    private IEnumerator coGlow()
    {
        Color color = m_glow.color;
        // Treats the glow's authored alpha as the peak on a 0–255 scale. For example, an alpha of
        // 0.5 gives a maxAlpha of 127.5.
        float maxAlpha = color.a * 255;
        // Alpha stays equal to maxAlpha, so t advances maxAlpha units per second. With a maxAlpha
        // of 127.5, the glow fades from peak to 0 in about 1 second and back in about 1 more.
        float alpha = maxAlpha;

        float t = 0.0f;
        do
        {
            t += alpha * Time.smoothDeltaTime;

            // PingPong bounces t between 0 and maxAlpha. Dividing by 255 returns the value to
            // Unity's 0–1 alpha range, so the glow never gets brighter than its authored alpha.
            color.a = Mathf.PingPong(t, maxAlpha) / 255.0f;

            m_glow.color = color;

            // The loop has no exit. It ends only when Unity stops the coroutine, for example when
            // this component's object is deactivated or destroyed.
            yield return null;
        } while (true);
    }

    private enum eState
    {
        None,
        RecvNotReserved,
        RecvReserved,
        Reserve,
    }
}
