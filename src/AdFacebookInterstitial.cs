/*
 * Wraps one Audience Network interstitial for AdFacebookClient. initialize must set the client
 * before any ad event fires, because the fail and close handlers call its doneAds.
 * LoadInterstitial replaces the current ad and wires its events, and isLoaded turns true only on
 * the load event. Each close reports Done and starts the next load, so an ad keeps getting
 * prepared.
 */
using AudienceNetwork;
using UnityEngine;

/// <summary>
/// The Audience Network interstitial of AdFacebookClient: loads one ad at a time, reports Done when
/// it closes, then loads the next.
/// </summary>
public class AdFacebookInterstitial : MonoBehaviour
{
    private const string m_placementId = "YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID";

    private AdFacebookClient m_client;
    private InterstitialAd m_interstitialAd;

    public bool isLoaded { get; private set; }

    public void initialize(AdFacebookClient client)
    {
        m_client = client;
    }

    public void LoadInterstitial()
    {
        // The earlier ad is disposed before a new one replaces it, so only one ad is held at a
        // time.
        if (null != m_interstitialAd)
        {
            m_interstitialAd.Dispose();
        }

        isLoaded = false;
        m_interstitialAd = new InterstitialAd(m_placementId);
        m_interstitialAd.Register(gameObject);
        m_interstitialAd.InterstitialAdDidLoad = () => isLoaded = true;
        m_interstitialAd.InterstitialAdDidFailWithError = error =>
        {
            isLoaded = false;
            m_client.doneAds(AdCom.eCallBackResult.Fail);
        };
        m_interstitialAd.InterstitialAdDidClose = () =>
        {
            m_client.doneAds(AdCom.eCallBackResult.Done);
            LoadInterstitial();
        };
        m_interstitialAd.LoadAd();
    }

    public void ShowInterstitial()
    {
        // isLoaded is cleared before showing, so the same ad is not offered twice; it turns true
        // again only after the reload that follows the close.
        isLoaded = false;
        m_interstitialAd.Show();
    }
}
