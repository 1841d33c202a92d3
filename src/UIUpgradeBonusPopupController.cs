/*
 * Shows an upgrade-bonus popup that first offers to open the rod upgrade and then, once that
 * upgrade screen reports back, offers a gold reward. The reward can be claimed normally or by
 * watching a rewarded ad. Either claim sends one UpgradeBonusGet request. A success updates
 * currencies, shows a toast and spawns a coin effect, and the popup closes after any response. A
 * looping glow pulse restarts whenever the view is created.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Zenderex.Network;

public class UIUpgradeBonusPopupController : ViewController
{
    [SerializeField] private UILabel m_reward;
    [SerializeField] private GameObject m_openUpgrade;
    [SerializeField] private GameObject m_acquire;
    [SerializeField] private GameObject m_block;
    [SerializeField] private UISprite m_glow;

    private enum eState
    {
        OpenUpgrade = 0,
        Acquire
    }

    /// <summary>
    /// False until the first CreateContents does the one-time setup; later calls only restart the
    /// glow.
    /// </summary>
    private bool m_isCheckCreateContents;
    /// <summary>
    /// The glow's starting alpha, saved once before coGlow begins changing the color, so restarts
    /// pulse up to the original peak.
    /// </summary>
    private float m_glowAlpha;

    public override void CreateContents()
    {
        // Stops the previous glow loop so repeated CreateContents calls never run two pulses at
        // once.
        StopAllCoroutines();

        if (!m_isCheckCreateContents)
        {
            m_isCheckCreateContents = true;

            m_block.SetActive(false);
            m_glowAlpha = m_glow.color.a;
            setReward();
            setState(eState.OpenUpgrade);
        }

        StartCoroutine(coGlow());
    }

    void setReward()
    {
        int globalInt = TableManager.Instance.GetGlobalInt("upgrade_bonus_gold");
        string text = string.Format("{0} Gold", Util.GetComma(globalInt));

        m_reward.text = text;
    }

    public void onOpenRodUpgrade()
    {
        // The upgrade screen's result dictionary is ignored; any callback moves the popup to the
        // Acquire step.
        ViewControllerManager.Instance.openRodUpgrade(delegate (Dictionary<string, object> dic)
        {
            this.setState(eState.Acquire);
        });
    }

    public void onGetNormal()
    {
        requestUpgradeBonusGet(false);
    }

    public void onGetAds()
    {
        // m_block covers the popup while an ad is pending. Exhausted and InternetNotRechable drop
        // it and fall back to the normal claim, and any other result waits for adsCallback.
        m_block.SetActive(true);

        AdManager.eResult result = AdManager.Instance.showPackage(AdCom.eAdType.Reward, adsCallback);

        if(result == AdManager.eResult.Exhausted)
        {
            m_block.SetActive(false);
            requestUpgradeBonusGet(false);
        }
        else if(result == AdManager.eResult.InternetNotRechable)
        {
            m_block.SetActive(false);
            requestUpgradeBonusGet(false);
        }
    }

    /// <summary>
    /// Only a completed ad claims the ad reward; otherwise the popup stays open.
    /// </summary>
    void adsCallback(AdCom.eCallBackResult result, AdCom.eAdCom adCom)
    {
        m_block.SetActive(false);
        if (result == AdCom.eCallBackResult.Success)
            requestUpgradeBonusGet(true);
    }

    void onClose()
    {
        ViewControllerManager.Instance.RemoveViewController(this);
    }

    void setState(eState state)
    {
        m_openUpgrade.SetActive(false);
        m_acquire.SetActive(false);

        switch (state)
        {
            case eState.OpenUpgrade: { m_openUpgrade.SetActive(true); } break;
            case eState.Acquire: { m_acquire.SetActive(true); } break;
        }
    }

    void requestUpgradeBonusGet(bool isAds)
    {
        long uIdx = AppController.Instance.UIdx;
        string admitCode = AppController.Instance.AdmitCode;

        Packet.UpgradeBonusGet(uIdx, admitCode, isAds, gameObject, delegate (IDictionary json)
        {
            long code = (long)json["code"];

            if (code == (long) eServerError.ERR_NONE)
            {
                AppController.Instance.RecvCommonCurrency(json);
                ViewControllerManager.Instance.UpdateCash();

                long rewardGold = (long)json["rewardGold"];
                string itemName = TableManager.Instance.GetString("name_item_currency_gold");
                string toast = TableManager.Instance.GetString("bomulbox_ui_text_05", itemName, Util.GetComma(rewardGold));
                ViewControllerManager.Instance.ShowToast(toast, Global.ToastType.toast_default);

                loadEffect();
            }
            else
            {
                AppController.Instance.DefaultErrorHandler(json);
            }

            // Close runs after both the success and error paths, so the popup does not stay open
            // once a response arrives.
            onClose();

        });
    }

    void loadEffect()
    {
        // The effect is parented to the popup's parent rather than the popup, which onClose
        // removes right after, and the effect is destroyed 3 s later.
        Transform parent = transform.parent;

        GameObject prefab = Resources.Load<GameObject>("Effect/Effect_GoldCoin");

        GameObject instance = Instantiate(prefab);

        instance.transform.parent = parent;
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = Vector3.one;

        Destroy(instance, 3.0f);
    }

    IEnumerator coGlow()
    {
        Color color = m_glow.color;
        // The peak is in 0–255 units and time advances by the peak per second, so each fade up or
        // down takes about 1 s; alpha 0.5 gives a peak of 127.5.
        float maxAlpha = m_glowAlpha * 255.0f;
        float animationDelta = maxAlpha;
        float time = 0.0f;

        while (true)
        {
            time += animationDelta * Time.smoothDeltaTime;
            color.a = Mathf.PingPong(time, maxAlpha) / 255.0f;
            m_glow.color = color;

            yield return null;
        }
    }
}
