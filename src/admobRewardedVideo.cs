using UnityEngine;
using GoogleMobileAds.Api;

public class admobRewardedVideo : MonoBehaviour
{ 
    // These are the ids to the Rewarded Video on Admob.
    public string AppIDAdmob;
    public string AdmobRewardedId;

    // Your Rewarded Video Ad created on Admob
    RewardBasedVideoAd rewardBasedVideoAdd;

    // Your Interstitial Ad create on Admob
    InterstitialAd interstitialAd;



    void Start()
    {
        {
            // initialize Admob SDK
            MobileAds.Initialize(AppIDAdmob);
            // RewardBasedVideoAd is a shared instance, so the handler added below joins any others
            // registered on it until OnDestroy removes it.
            rewardBasedVideoAdd = RewardBasedVideoAd.Instance;

            AdRequest request = new AdRequest.Builder().Build();
            rewardBasedVideoAdd.LoadAd(request, AdmobRewardedId);
            rewardBasedVideoAdd.OnAdRewarded += HandlerOnRewarded;
        }
    }

    void OnDestroy()
    {
        rewardBasedVideoAdd.OnAdRewarded -= HandlerOnRewarded;
    }

    public void ShowVideoADD() {
        // Does nothing when no video is loaded yet.
        if (rewardBasedVideoAdd.IsLoaded())
        {
            rewardBasedVideoAdd.Show();
        }
    }


    /// <summary>
    /// Only logs, and no reward is granted here.
    /// </summary>
    public void HandlerOnRewarded(object sender, System.EventArgs args)
    {
        Debug.Log("Admob Rewarded add gone");
    }
}
