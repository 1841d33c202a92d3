/*
 * Wraps Facebook Audience Network ads behind the AdCom interface, with each ad type held by its
 * own component on a child GameObject. initialize registers test devices in debug builds, then
 * builds the reward component and requests its first ad. Show calls hand the caller's callback to
 * the base class before starting playback, and doneAds turns a finished ad into a result.
 */
using System;
using AudienceNetwork;
using UnityEngine;

//페이스북 광고는 스크립팅 문서가 다른 클래스 2개로 분리 되어 있어서
//하나의 클래스로 통합하기 위해 AdFacebookInterstitial과 AdFacebookReward클래스를 사용하여
//AdCom인터페이스를 상속받아 구현

// AdFacebookClient 클래스를 통해서 해당 광고 관련된
// Video, Reward, Banner의 함수를 사용.
public class AdFacebookClient : AdCom
{
    //=_==================================================
    //=_==================================================

    // 페이스북 광고 매니저 클래스
    private AdFacebookInterstitial m_interstitial;
    private AdFacebookReward m_reward;

    //=_==================================================
    //=_==================================================
    public AdFacebookClient()
    {

    }

    //=_==================================================
    //=_==================================================
    public override eAdCom adCom { get { return eAdCom.AdFacebook; } }

    public override void initialize(bool loadBanner)
    {
        addTestDevices();

        initReward();
    }

    private void addTestDevices()
    {
        if (AppSettings.Instance.IsDebug == true)
        {
            // facebook test device id - sm-n950n (Android - SDK 27)
            AdSettings.AddTestDevice("YOUR_FACEBOOK_TEST_DEVICE_ID_1");
            // facebook test device id -  vivo 1726
            AdSettings.AddTestDevice("YOUR_FACEBOOK_TEST_DEVICE_ID_2");
        }
    }

    /// <summary>
    /// Parent is assigned before the local position, scale and rotation, so those values end up
    /// relative to this client rather than being shifted by the re-parenting.
    /// </summary>
    private GameObject createGameObject(string name)
    {
        return new GameObject()
        {
            name = name,
            transform =
                {
                    parent = this.transform,
                    localPosition = Vector3.zero,    localScale = Vector3.one,    localRotation = Quaternion.identity
                }
        };
    }

    private void initInterstitial()
    {
        GameObject obj = createGameObject("Interstitial");
        m_interstitial = obj.AddComponent<AdFacebookInterstitial>();
        m_interstitial.initialize(this);

        //광고 요청.
        requestVideo();
    }

    private void initReward()
    {
        GameObject obj = createGameObject("Reward");
        m_reward = obj.AddComponent<AdFacebookReward>();
        m_reward.initialize(this);

        //광고 요청.
        requestReward();
    }

    protected override void requestVideo()
    {
        CDebug.log("facebook requestVideo");
        m_interstitial.LoadInterstitial();
    }

    protected override bool showVideo(Action<eCallBackResult, eAdCom> callback)
    {
        if (isLoadedVideo())
        {
            base.showVideo(callback);
            //비디오 재생
            m_interstitial.ShowInterstitial();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false while m_interstitial is null, so showVideo then returns false without calling
    /// into a missing component.
    /// </summary>
    protected override bool isLoadedVideo()
    {
        if (m_interstitial == null)
            return false;

        return m_interstitial.isLoaded;
    }


    protected override void requestReward()
    {
        CDebug.log("facebook requestReward");
        m_reward.LoadRewardedVideo();
    }

    protected override bool showReward(Action<eCallBackResult, eAdCom> callback)
    {
        if (isLoadedReward())
        {
            base.showReward(callback);
            //..비디오 재생 후  콜백 파라메타 종료후 전달 후 
            m_reward.ShowRewardedVideo();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Unlike isLoadedVideo there is no null check here, so calling this before initialize has
    /// created m_reward throws a NullReferenceException.
    /// </summary>
    protected override bool isLoadedReward()
    {
        return m_reward.isLoaded;
    }

    /// <summary>
    /// Passes the result to runCallBack tagged with eAdCom.AdFacebook, then calls clearCallBack,
    /// the same sequence the AdMob client follows in its close and failure handlers.
    /// </summary>
    public void doneAds(eCallBackResult result)
    {
        runCallBack(result, adCom);
        clearCallBack();
    }

}
