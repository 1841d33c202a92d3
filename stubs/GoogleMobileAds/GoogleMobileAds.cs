// Stand-in for the Google Mobile Ads SDK, GoogleMobileAds.Api (the SDK can't be had here; its
// AdapterState stays in src/). No network: an ad loads at once when asked, and when shown it opens,
// rewards (a rewarded one) and closes, firing its events in that order. NoFill, set by a test, makes
// every load fail instead; Skipped, set by a test, closes a rewarded ad before its reward.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }

        public static bool NoFill { get; set; }

        public static bool Skipped { get; set; }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            readonly List<string> m_testDevices = new List<string>();

            public Builder AddTestDevice(string deviceId)
            {
                m_testDevices.Add(deviceId);
                return this;
            }

            /// <summary>
            /// The collected test devices are dropped and the request carries nothing; the SDK
            /// sends them so those devices are served test ads.
            /// </summary>
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public const int FullWidth = -1;

        public AdSize(int width, int height)
        {
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom,
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public abstract class AdBase
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        bool m_loaded;

        public bool IsLoaded() => m_loaded;

        protected void Load()
        {
            if (MobileAds.NoFill)
            {
                m_loaded = false;
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                return;
            }
            m_loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (!m_loaded)
                return;
            m_loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Shown();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Shown()
        {
        }
    }

    public class InterstitialAd : AdBase
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request) => Load();

        public void Destroy()
        {
        }
    }

    public class RewardBasedVideoAd : AdBase
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load();

        protected override void Shown()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            if (!MobileAds.Skipped)
                OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
        }
    }

    public class BannerView : AdBase
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request) => Load();

        /// <summary>
        /// Hide here and SetPosition below do nothing; in the SDK they hide or move the banner on
        /// screen.
        /// </summary>
        public void Hide()
        {
        }

        public void Destroy()
        {
        }

        public void SetPosition(AdPosition position)
        {
        }
    }
}
