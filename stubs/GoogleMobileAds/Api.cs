// Stand-in for the Google Mobile Ads SDK, which can't be had here: no network and nothing drawn.
// A load with an ad unit id succeeds and an empty id fails; the events are raised on the caller's
// thread; the banner says on the console what it does.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>
        /// Does nothing in this stub, whereas the SDK starts its services here.
        /// </summary>
        public static void Initialize(string appId) { }

        public static void SetiOSAppPauseOnBackground(bool pause) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded)
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            else
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
        }

        public bool IsLoaded() { return loaded; }

        /// <summary>Plays the loaded video through to its end; afterwards a new one must be loaded.</summary>
        public void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            // The reward here is always type "reward" with amount 1, whereas the SDK reports what
            // the ad unit is set to give.
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize SmartBanner = new AdSize(0, 0);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize IABBanner = new AdSize(468, 60);
        public static readonly AdSize Leaderboard = new AdSize(728, 90);

        public AdSize(int width, int height) { Width = width; Height = height; }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

    public class BannerView
    {
        readonly string description;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            description = "BannerView " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " " + position;
        }

        public void LoadAd(AdRequest request) { Debug.Log(description + ": loaded"); }

        public void Show() { Debug.Log(description + ": shown"); }

        public void Destroy() { Debug.Log(description + ": destroyed"); }
    }
}
