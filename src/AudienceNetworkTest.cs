/*
 * Calls AdManager to show a video or reward ad and logs the immediate outcome. It logs the later
 * result in a separate callback per ad type.
 */
using UnityEngine;

public class AudienceNetworkTest : MonoBehaviour 
{
	public void showInterstitial()
	{
		// showPackage answers at once with Exhausted, InternetNotRechable or another value. Any
		// other value is logged as shown, and the final outcome arrives later in
		// callbackInterstitial.
		AdManager.eResult result =  SingletonMonoBehaviour<AdManager>.Instance.showPackage(AdCom.eAdType.Video, callbackInterstitial);
		if(AdManager.eResult.Exhausted == result){
			CDebug.log("Interstitial Exhausted");
		}else if(AdManager.eResult.InternetNotRechable == result){
			CDebug.log("Interstitial InternetNotRechable");
		}else{
			CDebug.log("Interstitial Show");
		}
	}

	

	public void showReward()
	{
		AdManager.eResult result =  SingletonMonoBehaviour<AdManager>.Instance.showPackage(AdCom.eAdType.Reward, callbackReward);
		if(AdManager.eResult.Exhausted == result){
			CDebug.log("reward Exhausted");
		}else if(AdManager.eResult.InternetNotRechable == result){
			CDebug.log("reward InternetNotRechable");
		}else{
			CDebug.log("reward Show");
		}
	}

	/// <summary>
	/// Done and Stop are checked by name, so every other callback result, including ones added
	/// later, is logged as Fail.
	/// </summary>
	private void callbackInterstitial(AdCom.eCallBackResult result, AdCom.eAdCom adCom)
	{
		if(AdCom.eCallBackResult.Done == result){
			CDebug.log("Interstitial AdCom.eCallBackResult.Done");
		}else if(AdCom.eCallBackResult.Stop == result){
			CDebug.log("Interstitial AdCom.eCallBackResult.Stop");
		}else{
			CDebug.log("Interstitial AdCom.eCallBackResult.Fail");
		}
	}

	private void callbackReward(AdCom.eCallBackResult result, AdCom.eAdCom adCom)
	{
		if(AdCom.eCallBackResult.Done == result){
			CDebug.log("reward AdCom.eCallBackResult.Done");
		}else if(AdCom.eCallBackResult.Stop == result){
			CDebug.log("reward AdCom.eCallBackResult.Stop");
		}else{
			CDebug.log("reward AdCom.eCallBackResult.Fail");
		}
	}
}
