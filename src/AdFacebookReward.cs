/*
 * Wraps one Audience Network rewarded video for AdFacebookClient. initialize must set the client
 * before any ad event, because the fail and close handlers call its doneAds. LoadRewardedVideo
 * replaces the ad and wires its events. The complete event sets m_isCompleted, and the close event
 * turns that flag into Done or Cancel and then loads the next ad.
 */
using AudienceNetwork;
using UnityEngine;

/// <summary>
/// The Audience Network rewarded video of AdFacebookClient: loads one ad at a time and reports how
/// it ended through the client's doneAds, then loads the next.
/// </summary>
public class AdFacebookReward : MonoBehaviour
{
    private const string m_placementId = "YOUR_FACEBOOK_REWARD_PLACEMENT_ID";

    private AdFacebookClient m_client;
    private RewardedVideoAd m_rewardedVideoAd;
    /// <summary>
    /// Whether the current ad sent its complete event; reset on every load, so a finished video
    /// does not make the next one count as finished.
    /// </summary>
    private bool m_isCompleted;

    public bool isLoaded { get; private set; }

    public void initialize(AdFacebookClient client)
    {
        m_client = client;
    }

    public void LoadRewardedVideo()
    {
        if (null != m_rewardedVideoAd)
        {
            m_rewardedVideoAd.Dispose();
        }

        isLoaded = false;
        m_isCompleted = false;
        m_rewardedVideoAd = new RewardedVideoAd(m_placementId);
        m_rewardedVideoAd.Register(gameObject);
        m_rewardedVideoAd.RewardedVideoAdDidLoad = () => isLoaded = true;
        m_rewardedVideoAd.RewardedVideoAdDidFailWithError = error =>
        {
            CDebug.log("facebook reward failed " + error);
            isLoaded = false;
            m_client.doneAds(AdCom.eCallBackResult.Fail);
        };
        m_rewardedVideoAd.RewardedVideoAdComplete = () => m_isCompleted = true;
        m_rewardedVideoAd.RewardedVideoAdDidClose = () =>
        {
            // A close that came without the complete event reports Cancel; a load or play error
            // reports Fail through the error handler instead.
            m_client.doneAds(m_isCompleted ? AdCom.eCallBackResult.Done : AdCom.eCallBackResult.Cancel);
            LoadRewardedVideo();
        };
        m_rewardedVideoAd.LoadAd();
    }

    public void ShowRewardedVideo()
    {
        isLoaded = false;
        m_rewardedVideoAd.Show();
    }
}
