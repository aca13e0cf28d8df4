// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), the AdMob SDK (GoogleMobileAds.Api) and the
// Unity IAP namespace (UnityEngine.Purchasing). No ad network can be reached here: test mode serves test ads,
// and each stand-in prints what it shows.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static bool initialized, testMode;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Advertisement.testMode = testMode;
        }

        /// <summary>Only test mode has an ad: no live ad can be had here.</summary>
        public static bool IsReady() => initialized && testMode;

        public static bool IsReady(string placementId) => IsReady() && !string.IsNullOrEmpty(placementId);

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("[Unity Ads] test ad shown: " + placementId);
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace UnityEngine.Purchasing
{
    /// <summary>Nothing of Unity IAP is called; this keeps the namespace for the scripts' using lines.</summary>
    public static class PurchasingNamespace { }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request) { }

        public void Show() => Console.WriteLine("[AdMob] banner shown: " + adUnitId);

        public void Hide() => Console.WriteLine("[AdMob] banner hidden: " + adUnitId);

        public void Destroy() => Console.WriteLine("[AdMob] banner destroyed: " + adUnitId);
    }

    /// <summary>An ad loads when its ad unit id is set, and one show uses it up.</summary>
    public class AdMobAd
    {
        protected string adUnitId;
        private bool loaded;

        protected void Load(string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = !string.IsNullOrEmpty(adUnitId);
        }

        public bool IsLoaded() => loaded;

        /// <summary>Prints the ad, then raises the event for every handler still added to it.</summary>
        protected void Play(string kind, EventHandler<EventArgs> done)
        {
            loaded = false;
            Console.WriteLine("[AdMob] " + kind + " shown: " + adUnitId);
            done?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Releases the ad: it can't be shown any more.</summary>
        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("[AdMob] ad destroyed: " + adUnitId);
        }
    }

    public class InterstitialAd : AdMobAd
    {
        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request) => Load(adUnitId);

        public void Show() => Play("interstitial", OnAdClosed);
    }

    public class RewardBasedVideoAd : AdMobAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load(adUnitId);

        public void Show() => Play("rewarded video", OnAdRewarded);
    }
}
