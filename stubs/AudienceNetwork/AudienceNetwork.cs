// Stand-in for the Audience Network SDK (the SDK can't be had here): no network; an ad loads at
// once, and when shown it completes (a rewarded one) and closes, calling its delegates in that
// order. NoFill, set by a test, makes every load fail instead.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public static class AdSettings
    {
        public static bool NoFill { get; set; }

        /// <summary>
        /// The id is ignored; the SDK registers it so that device is served test ads.
        /// </summary>
        public static void AddTestDevice(string deviceId)
        {
        }
    }

    public delegate void FBAdDelegate();

    public delegate void FBAdErrorDelegate(string error);

    public abstract class AdBase : IDisposable
    {
        bool m_loaded;

        /// <summary>
        /// The placement id is ignored; the SDK requests ads for that placement.
        /// </summary>
        protected AdBase(string placementId)
        {
        }

        public void Register(GameObject gameObject)
        {
        }

        public bool IsValid() => m_loaded;

        public bool LoadAd()
        {
            if (AdSettings.NoFill)
            {
                Failed("No fill");
                return false;
            }
            m_loaded = true;
            Loaded();
            return true;
        }

        public bool Show()
        {
            if (!m_loaded)
                return false;
            m_loaded = false;
            Shown();
            return true;
        }

        public void Dispose()
        {
            m_loaded = false;
        }

        protected abstract void Loaded();
        protected abstract void Failed(string error);
        protected abstract void Shown();
    }

    public class RewardedVideoAd : AdBase
    {
        public FBAdDelegate RewardedVideoAdDidLoad { get; set; }
        public FBAdErrorDelegate RewardedVideoAdDidFailWithError { get; set; }
        public FBAdDelegate RewardedVideoAdComplete { get; set; }
        public FBAdDelegate RewardedVideoAdDidClose { get; set; }

        public RewardedVideoAd(string placementId) : base(placementId)
        {
        }

        protected override void Loaded() => RewardedVideoAdDidLoad?.Invoke();
        protected override void Failed(string error) => RewardedVideoAdDidFailWithError?.Invoke(error);

        protected override void Shown()
        {
            RewardedVideoAdComplete?.Invoke();
            RewardedVideoAdDidClose?.Invoke();
        }
    }

    public class InterstitialAd : AdBase
    {
        public FBAdDelegate InterstitialAdDidLoad { get; set; }
        public FBAdErrorDelegate InterstitialAdDidFailWithError { get; set; }
        public FBAdDelegate InterstitialAdDidClose { get; set; }

        public InterstitialAd(string placementId) : base(placementId)
        {
        }

        protected override void Loaded() => InterstitialAdDidLoad?.Invoke();
        protected override void Failed(string error) => InterstitialAdDidFailWithError?.Invoke(error);
        protected override void Shown() => InterstitialAdDidClose?.Invoke();
    }
}
