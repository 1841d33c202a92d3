using System;
using UnityEngine;

/// <summary>
/// Base of the ad network clients. A client shows a video (interstitial) or a rewarded ad when it
/// has one loaded; the base keeps the caller's callback until the client reports the result.
/// </summary>
public class AdCom : MonoBehaviour
{
    public enum eAdType
    {
        Video,
        Reward,
    }

    public enum eAdCom
    {
        None,
        AdMob,
        AdFacebook,
        AppLovin,
    }

    /// <summary>
    /// The clients report Done, Cancel or Fail; the screens read the same results as Success and
    /// Stop.
    /// </summary>
    public enum eCallBackResult
    {
        Done,
        Fail,
        Cancel,
        Success = Done,
        Stop = Cancel,
    }

    private Action<eCallBackResult, eAdCom> m_callback;

    /// <summary>
    /// Set when a rewarded ad paid its reward, before it closes.
    /// </summary>
    protected bool m_isRecvedReward;

    public virtual eAdCom adCom
    {
        get { return eAdCom.None; }
    }

    public virtual void initialize(bool loadBanner)
    {
    }

    public virtual void showBanner()
    {
    }

    public virtual void hideBanner()
    {
    }

    /// <summary>
    /// Shows an ad of the type; false when this client has none loaded.
    /// </summary>
    public bool show(eAdType type, Action<eCallBackResult, eAdCom> callback)
    {
        return eAdType.Reward == type ? showReward(callback) : showVideo(callback);
    }

    protected virtual bool showReward(Action<eCallBackResult, eAdCom> callback)
    {
        m_callback = callback;
        return false;
    }

    protected virtual bool showVideo(Action<eCallBackResult, eAdCom> callback)
    {
        m_callback = callback;
        return false;
    }

    protected virtual void requestVideo()
    {
    }

    protected virtual void requestReward()
    {
    }

    protected virtual bool isLoadedVideo()
    {
        return false;
    }

    protected virtual bool isLoadedReward()
    {
        return false;
    }

    protected void runCallBack(eCallBackResult result, eAdCom adCom)
    {
        if (null != m_callback)
        {
            m_callback(result, adCom);
        }
    }

    protected void clearCallBack()
    {
        m_callback = null;
    }
}
