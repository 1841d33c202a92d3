using System.Collections;
using UnityEngine;

/// <summary>
/// The lobby's free gift: shown by an ad, then paid through /ads/freeGift.
/// </summary>
public class UIAdsFreeGift : MonoBehaviour
{
    /// <summary>
    /// The button's animation ended: the ad plays and a watched ad pays the gift.
    /// </summary>
    public void onEnd()
    {
        AdManager.eResult result = SingletonMonoBehaviour<AdManager>.Instance.showPackage(AdCom.eAdType.Reward, (adResult, adCom) =>
        {
            if (AdCom.eCallBackResult.Success != adResult)
            {
                return;
            }

            AppController app = SingletonMonoBehaviour<AppController>.Instance;
            Zenderex.Network.Packet.AdsFreeGift(app.UIdx, app.AdmitCode, gameObject, json =>
            {
                if ((long) eServerError.ERR_NONE != (long) json["code"])
                {
                    app.DefaultErrorHandler(json);
                    return;
                }

                app.RecvCommonCurrency(json);
                SingletonMonoBehaviour<ViewControllerManager>.Instance.UpdateCash();
                gameObject.SetActive(false);
            });
        });

        if (AdManager.eResult.Success != result)
        {
            MessageBoxHelper.ShowAdsExhaustedMessage(gameObject);
        }
    }
}
