/*
 * Initializes Unity Ads and AdMob in Awake and preloads an AdMob rewarded video. It then shows
 * Unity interstitial or rewarded ads unless the "AdsUnlock" preference equals 1. Regular ads fall
 * back to the AdmobInterstitial component when the Unity placement is not ready. Rewarded ads have
 * no fallback.
 */
using UnityEngine.Purchasing;
using System;
//Unity Ads
using UnityEngine.Advertisements;
//Admob Ads
using GoogleMobileAds.Api;
using UnityEngine;

public class UnityAds : MonoBehaviour
{
    [Header("Config")]
    [SerializeField] string gameId;
    [SerializeField] bool testMode = true;
    [SerializeField] string rewardedVidePlacement;
    [SerializeField] string regularPlacement;
    [SerializeField] RewardBasedVideoAd rewardBasedVideoAdd;
    public AdmobInterstitial interstitialadd;
    public admobRewardedVideo admobrewarded;
    [Header("Config")]
    [SerializeField] public string AppIDAdmob;
    [SerializeField] public string AdmobRewardedId;

    private void Awake()
    {
        Advertisement.Initialize(gameId, testMode);
        MobileAds.Initialize(AppIDAdmob);
        rewardBasedVideoAdd = RewardBasedVideoAd.Instance;
        // The reward handler here only logs, so showing this preloaded AdMob video grants nothing
        // through this component.
        rewardBasedVideoAdd.LoadAd(new AdRequest.Builder().Build(), AdmobRewardedId);
        rewardBasedVideoAdd.OnAdRewarded += HandlerOnRewarded;
    }

    private void OnDestroy()
    {
        // Unsubscribing matters because RewardBasedVideoAd.Instance is a shared singleton that
        // outlives this component.
        rewardBasedVideoAdd.OnAdRewarded -= HandlerOnRewarded;
    }

    public void ShowRegularAd(System.Action<ShowResult> callback)
    {
        // GetInt returns 0 for a missing key, so ads keep showing until "AdsUnlock" is exactly 1.
        if (PlayerPrefs.GetInt("AdsUnlock") != 1)
        {
            if (Advertisement.IsReady(regularPlacement))
            {
                var options = new ShowOptions { resultCallback = callback };
                Advertisement.Show(regularPlacement, options);
            }
            else
            {
                // The callback is not passed on here, so a caller waiting for a ShowResult
                // receives none on this path.
                interstitialadd.ShowInterstitialAd();
            }
        }
    }
    public void ShowRewardedAdd(System.Action<ShowResult> callback)
    {
        if (PlayerPrefs.GetInt("AdsUnlock") != 1)
        {
            // When the placement is not ready, nothing is shown and the callback never fires.
            if (Advertisement.IsReady(rewardedVidePlacement))
            {
                var options = new ShowOptions { resultCallback = callback };
                Advertisement.Show(rewardedVidePlacement, options);
            }
        }
    }
    public void HandlerOnRewarded(object sender, EventArgs args)
    {
        Debug.Log("Admob Rewarded add gone");
    }
}
