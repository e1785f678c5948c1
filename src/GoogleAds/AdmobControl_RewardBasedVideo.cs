/*
 * Wraps the Google Mobile Ads rewarded video singleton for the game. The constructor subscribes
 * handlers to its events, Init (or RequestRewardedVideo) loads an ad with a fresh request, and
 * Show plays it only once IsReady reports it loaded. Most SDK events are forwarded through
 * Loom.QueueOnMainThread to a named method on "AdControl" via LuaFramework.Util.CallMethod, while
 * the started event instead invokes OnAdStartedEvent. Callers should load first and wait for the
 * loaded callback before showing.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleAds{
    public class AdmobControl_RewardBasedVideo
    {
        private RewardBasedVideoAd rewardBasedVideo;
        
        public delegate void AdsRewardBasedVideoDelgate();
        public AdsRewardBasedVideoDelgate OnAdLoadedEvent;
        public AdsRewardBasedVideoDelgate OnAdFailedToLoadEvent;
        public AdsRewardBasedVideoDelgate OnAdOpeningEvent;
        public AdsRewardBasedVideoDelgate OnAdStartedEvent;
        public AdsRewardBasedVideoDelgate OnAdRewardedEvent;
        public AdsRewardBasedVideoDelgate OnAdClosedEvent;
        public AdsRewardBasedVideoDelgate OnAdLeavingApplicationEvent;

        public AdmobControl_RewardBasedVideo()
        {
            // Instance is one shared object, so every new controller adds another set of handlers
            // to the same events, and two controllers would deliver each callback twice.
            rewardBasedVideo = RewardBasedVideoAd.Instance;

            // Called when an ad request has successfully loaded.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            // Called when an ad request failed to load.
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            // Called when an ad is shown.
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            // Called when the ad starts to play.
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            // Called when the ad click caused the user to leave the application.
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }
        /// <summary>
        /// Exposes the shared ad object so callers can reach members not wrapped here.
        /// </summary>
        public RewardBasedVideoAd GetRewardBaseVideo
        {
            get { return rewardBasedVideo; }
        }
        public void RequestRewardedVideo(string androidAdId, string iphoneAdId)
        {
            Init(androidAdId, iphoneAdId);
        }
        public void Init(string androidAdId, string iphoneAdId)
        {
            string adUnitId = androidAdId;
            // Builds a new request with default options on every load.
            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideo.LoadAd(request, adUnitId);
        }

        public bool IsReady()
        {
            return rewardBasedVideo.IsLoaded();
        }

        /// <summary>
        /// If no ad has loaded, this returns silently and no event fires, so the caller gets no
        /// signal.
        /// </summary>
        public void Show()
        {
            if (IsReady())
                rewardBasedVideo.Show();
        }

        #region RewardBasedVideo callback handlers

        public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
        {
            // Handlers do not call Lua inside the SDK callback; they defer the call through
            // Loom.QueueOnMainThread.
            Loom.QueueOnMainThread(() => {
                LuaFramework.Util.CallMethod("AdControl", "onVideoLoaded");  
            });
        }

        public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
        {
            Loom.QueueOnMainThread(() => {
                LuaFramework.Util.CallMethod("AdControl", "onVideoLoadFail"); 
            }, 0f);
        }

        public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
        {
            Loom.QueueOnMainThread(() => {
                LuaFramework.Util.CallMethod("AdControl", "onVideoOpen"); 
            });
        }

        public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
        {
            // The null check is needed because the delegate is null when nothing has subscribed.
            // Unlike the other handlers, this call runs directly, not through Loom.
            if (OnAdStartedEvent != null)
                OnAdStartedEvent();
        }

        public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
        {
            Loom.QueueOnMainThread(() => {
                LuaFramework.Util.CallMethod("AdControl", "onVideoClose"); 
            });
        }

        public void HandleRewardBasedVideoRewarded(object sender, Reward args)
        {
            // The reward type and amount are read here but not sent on, so the Lua side receives
            // only the event name.
            string type = args.Type;
            double amount = args.Amount;
            Loom.QueueOnMainThread(() => {
                LuaFramework.Util.CallMethod("AdControl", "onVideoReward"); 
            });
        }

        public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
        {
            Loom.QueueOnMainThread(() => {
                LuaFramework.Util.CallMethod("AdControl", "onVideoLeaveApp"); 
            });
        }

        #endregion
    }
}
