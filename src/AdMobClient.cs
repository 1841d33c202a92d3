/*
 * Wraps Google Mobile Ads for AdCom, managing a bottom banner, an interstitial and the shared
 * rewarded video instance. initialize starts the SDK, attaches the reward handlers, and preloads
 * the banner when asked, the interstitial and the reward. A show call passes the caller's callback
 * to the base class and plays the ad; the SDK's closed and failed events then report Done, Cancel
 * or Fail through runCallBack and clearCallBack. After each close the ad is requested again, and
 * m_isRecvedReward links the rewarded event to the close that follows it.
 */
using System;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdMobClient : AdCom
{
    //=_==================================================
    //=_==================================================
    private BannerView m_bannerView = null;
    private InterstitialAd m_video = null;
    private RewardBasedVideoAd m_reward = null;

    #region GoogleAdUnitId
    private const string m_googleAppId = "YOUR_ADMOB_APP_ID";
    private const string m_googleBannerUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
    private const string m_googleVideoUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    private const string m_googleRewardUnitId = "YOUR_ADMOB_REWARD_UNIT_ID";
    #endregion

    //=_==================================================
    //=_==================================================
    public AdMobClient()
    {
    }

    //=_==================================================
    //=_==================================================
    public override eAdCom adCom
    {
        get { return eAdCom.AdMob; }
    }

    /// <summary>
    /// MobileAds.Initialize runs before any load request. The handlers are added with += to a
    /// shared singleton, so a second call to initialize would attach each handler again and every
    /// reward event would reach it twice.
    /// </summary>
    public override void initialize(bool loadBanner)
    {
        //구글 광고 초기화
        {
            string appId = m_googleAppId;

            // Initialize the Google Mobile Ads SDK.
            MobileAds.Initialize(appId);
        }

        m_reward = RewardBasedVideoAd.Instance;
        //리워드 생성
        m_reward.OnAdLoaded += HandleRewardLoaded;
        m_reward.OnAdFailedToLoad += HandleRewardFailedToLoad;
        m_reward.OnAdOpening += HandleRewardOpened;
        m_reward.OnAdStarted += HandleRewardStarted;
        m_reward.OnAdRewarded += HandleRewardRewarded;
        m_reward.OnAdClosed += HandleRewardClosed;
        m_reward.OnAdLeavingApplication += HandleRewardLeftApplication;

        // Without a banner request m_bannerView stays null, and showBanner and hideBanner then
        // return without doing anything.
        if (loadBanner)
        {
            //배너 load요청
            requestBanner();
        }

        //비디오 load요청
        requestVideo();
        //리워드 load요청
        requestReward();
    }

    protected override bool showReward(Action<eCallBackResult, eAdCom> callback)
    {
        if (isLoadedReward())
        {
            base.showReward(callback);
            //..비디오 재생 후  콜백 파라메타 종료후 전달 후 
            m_reward.Show();
            return true;
        }

        return false;
    }

    protected override bool showVideo(Action<eCallBackResult, eAdCom> callback)
    {
        if (isLoadedVideo())
        {
            base.showVideo(callback);
            //비디오 재생
            m_video.Show();
            return true;
        }

        return false;
    }

    public override void showBanner()
    {
        if (m_bannerView == null)
            return;
            
        m_bannerView.Show();
    }

    public override void hideBanner()
    {
        if (m_bannerView == null)
            return;

        m_bannerView.Hide();
    }

    //=_==================================================
    //=_==================================================
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator
                .AddTestDevice("YOUR_TEST_DEVICE_ID_1")  // xiaomi
                .AddTestDevice("YOUR_TEST_DEVICE_ID_2")
                .Build();
    }

    /// <summary>
    /// Builds the same request as CreateAdRequest, but any exception from the builder is logged and
    /// null is returned instead of propagating to requestReward.
    /// </summary>
    private AdRequest CreateRewardAdRequest()
    {
        Debug.Log("CreateRewardAdeRequest");
        AdRequest request = null;
        try
        {
            request = new AdRequest.Builder()
                    .AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator
                    .AddTestDevice("YOUR_TEST_DEVICE_ID_1")  // xiaomi
                    .AddTestDevice("YOUR_TEST_DEVICE_ID_2")
                    .Build();
        }
        catch (Exception e)
        {
            CDebug.errorFormat("exception {0}", e.ToString());
        }
        return request;
    }

    private void requestBanner()
    {
        string adUnitId = m_googleBannerUnitId;

        //광고ID만들어진 것이 있으면 삭제
        if (m_bannerView != null)
        {
            // The old banner is destroyed before the reference is overwritten by a new one.
            m_bannerView.Destroy();
        }

        // Create a full-width banner, 50 high, at the bottom of the screen.
        m_bannerView = new BannerView(adUnitId, new AdSize(AdSize.FullWidth, 50), AdPosition.Bottom);

        // Called when an ad request has successfully loaded.
        m_bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        m_bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        m_bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        m_bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        m_bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        m_bannerView.LoadAd(this.CreateAdRequest());
        // Hidden right after the load request, so the banner appears only once showBanner is
        // called.
        m_bannerView.Hide();

        base.StartCoroutine(this.coSetBannerPosition());
    }

    /// <summary>
    /// Reapplies the bottom position once a second for 100 passes, about 100 seconds in all, then
    /// ends; each pass skips the call if m_bannerView is null at that moment.
    /// </summary>
    IEnumerator coSetBannerPosition()
    {
        int count = 100;
        for (int i = 0; i < count; ++i)
        {
            if (m_bannerView != null)
            {
                m_bannerView.SetPosition(AdPosition.Bottom);
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    //=_==================================================
    float ConvertPixelsToDP(float pixels)
    {
        // Divides by the density ratio against 160 dpi: 300 pixels at 480 dpi gives 300 / 3 = 100.
        // If Screen.dpi reports 0 the divisor is 0 and the float result is infinity, or NaN for 0
        // pixels.
        return (pixels / (Screen.dpi / 160f));
    }

    protected override void requestVideo()
    {
        CDebug.log("requestVideo");
        string adUnitId = m_googleVideoUnitId;

        //광고ID만들어진 것이 있으면 삭제
        if (m_video != null)
        {
            // The previous interstitial is destroyed and a new object with fresh handlers is built
            // for each load, since HandleVideoClosed calls this after every close.
            m_video.Destroy();
        }

        // Create an interstitial.
        m_video = new InterstitialAd(adUnitId);
        // Called when an ad request has successfully loaded.
        m_video.OnAdLoaded += HandleVideoLoaded;
        // Called when an ad request failed to load.
        m_video.OnAdFailedToLoad += HandleVideoFailedToLoad;
        // Called when an ad is shown.
        m_video.OnAdOpening += HandleVideoOpened;
        // Called when the ad is closed.
        m_video.OnAdClosed += HandleVideoClosed;
        // Called when the ad click caused the user to leave the application.
        m_video.OnAdLeavingApplication += HandleVideoLeftApplication;

        //광고 요청
        m_video.LoadAd(CreateAdRequest());
    }

    protected override void requestReward()
    {
        CDebug.log("requestReward");
        string adUnitId = m_googleRewardUnitId;
        // LoadAd gets the request from CreateRewardAdRequest, which is null if building it threw.
        // The reward flag below is reset on every request, so each ad starts as unrewarded.
        m_reward.LoadAd(CreateRewardAdRequest(), adUnitId);
        // 리워드 응답 기본값.
        m_isRecvedReward = false;
    }

    protected override bool isLoadedVideo()
    {
        if (m_video == null)
            return false;

        return m_video.IsLoaded();
    }

    protected override bool isLoadedReward()
    {
        // m_reward is null until initialize runs, so this returns false rather than throwing.
        if (m_reward == null)
            return false;

        return m_reward.IsLoaded();
    }

    /// <summary>
    /// The five banner handlers have empty bodies, so banner loads, failures, clicks and closes
    /// report nothing to callers.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }

    public void HandleVideoLoaded(object sender, EventArgs args)
    {
        CDebug.log("HandleVideoLoaded event received");
    }

    /// <summary>
    /// Reports Fail and clears the callback but makes no new request, so isLoadedVideo stays false
    /// until requestVideo is called again.
    /// </summary>
    public void HandleVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        CDebug.log("HandleVideoFailedToLoad event received with message: " + args.Message);
        runCallBack(eCallBackResult.Fail, adCom);
        clearCallBack();
    }

    public void HandleVideoOpened(object sender, EventArgs args)
    {
        CDebug.log("HandleVideoOpened event received");
    }

    public void HandleVideoClosed(object sender, EventArgs args)
    {
        CDebug.log("HandleVideoClosed event received");
        runCallBack(eCallBackResult.Done, adCom); //비디오 광고에서는 완료를 응답, 닫힘 이벤트만 감지 가능
        clearCallBack();
        // Requesting right after the close preloads the next interstitial; this destroys and
        // replaces the just-closed object.
        requestVideo();
    }

    public void HandleVideoLeftApplication(object sender, EventArgs args)
    {
        CDebug.log("HandleVideoLeftApplication event received");
    }

    public void HandleRewardLoaded(object sender, EventArgs args)
    {
        CDebug.log("HandleRewardLoaded event received");
    }

    public void HandleRewardFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // As with the interstitial, a failed reward load reports Fail without requesting again.
        CDebug.log("HandleRewardFailedToLoad event received with message: " + args.Message);
        runCallBack(eCallBackResult.Fail, adCom);
        clearCallBack();
    }

    public void HandleRewardOpened(object sender, EventArgs args)
    {
        CDebug.log("HandleRewardOpened event received");
    }

    public void HandleRewardStarted(object sender, EventArgs args)
    {
        CDebug.log("HandleRewardStarted event received");
    }

    public void HandleRewardClosed(object sender, EventArgs args)
    {
        CDebug.log("HandleRewardClosed event received");
        // The flag must be read before requestReward on the last line, which resets it to false.
        // Example: the user watches to the end, HandleRewardRewarded sets the flag, and the close
        // reports Done; closing early leaves it false and reports Cancel.
        eCallBackResult eOkResult = m_isRecvedReward ? eCallBackResult.Done : eCallBackResult.Cancel;
        runCallBack(eOkResult, adCom);
        clearCallBack();
        requestReward();
    }

    public void HandleRewardRewarded(object sender, Reward args)
    {
        // Only this flag affects the outcome; the reward type and amount are read just for the log
        // line.
        m_isRecvedReward = true;
        string type = args.Type;
        double amount = args.Amount;
        CDebug.log("HandleRewardBasedVideoRewarded event received for "
                    + amount.ToString() + " " + type);
    }

    public void HandleRewardLeftApplication(object sender, EventArgs args)
    {
        CDebug.log("HandleRewardBasedVideoLeftApplication event received");
    }

    void OnApplicationPause(bool pause)
    {
        // On resume the banner is moved back to the bottom, the same call the coroutine repeats
        // during its first 100 seconds.
        if (pause == false)
        {
            // 플레이 가능 상태로 돌아왔을 때, 다시 처리
            if (m_bannerView != null)
            {
                m_bannerView.SetPosition(AdPosition.Bottom);
            }
        }
    }

}
