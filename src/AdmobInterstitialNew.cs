/*
 * Loads an AdMob interstitial in Start and tries to show it right away, but only when the stored
 * AdsUnlock value is not 1; OnDestroy releases the ad.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdmobInterstitialNew : MonoBehaviour
{

    [SerializeField]
    public string AppIDAdmob;
    public string AdmobInterstitialId;

    InterstitialAd interstitialAd;


    public void ShowInterstitialAd()
    {
        // AdsUnlock equal to 1 turns ads off; any other value, including the default 0, allows
        // them.
        if (PlayerPrefs.GetInt("AdsUnlock") != 1)
        {

            if (interstitialAd.IsLoaded())
            {
                interstitialAd.Show();
            }
            else
            {
                Debug.Log("Ad not available ryt now");
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        {
            // initialize Admob SDK
            MobileAds.Initialize(AppIDAdmob);
            interstitialAd = new InterstitialAd(AdmobInterstitialId);
            AdRequest request = new AdRequest.Builder().Build();
            interstitialAd.LoadAd(request);
            // LoadAd returns before the ad arrives, so this call shows it only if loading has
            // already finished; otherwise it just logs.
            ShowInterstitialAd();
        }
    }

    void OnDestroy()
    {
        interstitialAd.Destroy();
    }
}
