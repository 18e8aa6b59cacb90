// Stand-ins for the ad services: Google Mobile Ads (AdMob), Chartboost and Unity Ads. No ad server is
// reached. An AdMob unit finishes loading on the next frame, as the real SDK loads asynchronously;
// Chartboost has an interstitial once one was cached; Unity Ads is ready once initialised. Each says on
// the console what it loaded and showed.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        readonly string unitId;
        readonly AdPosition position;
        bool destroyed;

        public BannerView(string unitId, AdSize size, AdPosition position)
        {
            this.unitId = unitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() => { if (!destroyed) Debug.Log("AdMob banner " + unitId + " loaded and shown at " + position); });
        }

        public void Destroy()
        {
            destroyed = true;
            Debug.Log("AdMob banner " + unitId + " destroyed");
        }
    }

    public class InterstitialAd
    {
        readonly string unitId;
        bool loaded, destroyed;
        public event EventHandler<EventArgs> OnAdLoaded;

        public InterstitialAd(string unitId) { this.unitId = unitId; }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                if (destroyed) return;
                loaded = true;
                Debug.Log("AdMob interstitial " + unitId + " loaded");
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob interstitial " + unitId + " shown");
        }

        public void Destroy()
        {
            destroyed = true;
            loaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        bool loaded;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Engine.Later(() =>
            {
                loaded = true;
                Debug.Log("AdMob rewarded video " + adUnitId + " loaded");
            });
        }

        public bool IsLoaded() => loaded;

        /// <summary>
        /// Show raises only OnAdClosed; this stub has no OnAdRewarded, which the real
        /// RewardBasedVideoAd raises when a reward is earned.
        /// </summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob rewarded video shown and closed");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        internal static bool cached;

        public static bool hasInterstitial(CBLocation location) => cached;

        public static void cacheInterstitial(CBLocation location)
        {
            cached = true;
            Debug.Log("Chartboost interstitial cached");
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log(cached ? "Chartboost interstitial shown" : "Chartboost has no interstitial");
            cached = false;
        }

        public static void showRewardedVideo(CBLocation location)
        {
            Debug.Log("Chartboost rewarded video shown");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }

        /// <summary>
        /// Any placement counts as ready once Initialize has run, whereas the real IsReady waits
        /// until that placement has an ad.
        /// </summary>
        public static bool IsReady(string placementId) => initialized;

        /// <summary>
        /// The stub always reports Finished, whereas the real Show can also report Skipped or
        /// Failed.
        /// </summary>
        public static void Show(string placementId, ShowOptions options = null)
        {
            Debug.Log("Unity Ads " + placementId + " shown to the end");
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
