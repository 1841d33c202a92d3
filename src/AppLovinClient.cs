/*
 * An AdCom subclass that identifies itself through adCom as eAdCom.AppLovin and declares string
 * fields for an interstitial zone id and a reward zone id.
 */
using UnityEngine;

public class AppLovinClient : AdCom
{
    //=_==================================================
    //=_==================================================
    private string m_interstitialZoneId;
    private string m_rewardZoneId;

    //=_==================================================
    public AppLovinClient()
    {

    }

    //=_==================================================
    //=_==================================================
    public override eAdCom adCom {  get { return eAdCom.AppLovin; } }
}
