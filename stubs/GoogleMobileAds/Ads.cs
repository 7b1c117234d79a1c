// Stand-in for the ad network (GoogleMobileAds.Api), only the members GoogleMobileAdsDemoScript
// calls. A request loads in the next frame (with STANDIN_NO_ADS=1 it fails to load); an
// interstitial or banner shown opens and closes at once; a rewarded video shown rewards and closes.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; internal set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; internal set; }
        public double Amount { get; internal set; }
    }

    public enum AdPosition { Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    /// <summary>Loading shared by the ad kinds.</summary>
    public abstract class AdStandIn
    {
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;

        internal void Request()
        {
            Host.Later(() =>
            {
                if (Environment.GetEnvironmentVariable("STANDIN_NO_ADS") == "1")
                {
                    OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                    return;
                }
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() => loaded;

        internal void Close()
        {
            loaded = false;
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd : AdStandIn
    {
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => Request();

        public void Show()
        {
            if (!IsLoaded()) return;
            Debug.Log("ad: interstitial shown");
            Close();
        }
    }

    public class BannerView : AdStandIn
    {
        /// <summary>
        /// The id, size and position are ignored, and Show and Hide only log, unlike the real
        /// BannerView, which draws a banner at the given position.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }
        public void LoadAd(AdRequest request) => Request();
        public void Show() => Debug.Log("ad: banner shown");
        public void Hide() => Debug.Log("ad: banner hidden");
    }

    public class RewardBasedVideoAd : AdStandIn
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        internal static void ResetStandIn() => Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;
        public void LoadAd(AdRequest request, string adUnitId) => Request();

        public void Show()
        {
            if (!IsLoaded()) return;
            Debug.Log("ad: rewarded video shown");
            // Type and amount are fixed here; the real SDK takes them from the ad unit's reward
            // settings.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1000 });
            Close();
        }
    }
}
