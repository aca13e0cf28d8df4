/*
 * Loads one AdMob interstitial at start and handles the moment it goes away. When the player
 * closes the ad, or when no ad is loaded at show time, it resumes game time and picks a branch
 * using the shared flag StaticVariables.newCarUnlocked. If that flag is set, it swaps the
 * level-completed image for a new-car image and logs an AppsFlyer achievement event; otherwise it
 * reloads the active scene. Start subscribes the close handler after requesting the ad, and
 * OnDestroy unsubscribes and destroys it.
 */
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class AdmobInterstitial : MonoBehaviour
{

    public string AppIDAdmob;
    public string AdmobInterstitialId;
    /// <summary>
    /// The two images are toggled as a pair when a car is unlocked: newCarUnlocked is shown and
    /// levelCompletedImage is hidden.
    /// </summary>
    public Image newCarUnlocked,levelCompletedImage;
    InterstitialAd interstitialAd;
    void Start()
    {
        // initialize interstitializ Admob SDK
        
            MobileAds.Initialize(AppIDAdmob);
            interstitialAd = new InterstitialAd(AdmobInterstitialId);
            AdRequest request = new AdRequest.Builder().Build();
            interstitialAd.LoadAd(request);
            interstitialAd.OnAdClosed += HandlerOnClosed;
        
    }

    void OnDestroy()
    {
        interstitialAd.OnAdClosed -= HandlerOnClosed;
        interstitialAd.Destroy();
    }

    /// <summary>
    /// Runs when the player closes the interstitial; Time.timeScale goes back to 1 in both
    /// branches, so the game resumes whether the scene stays or reloads.
    /// </summary>
    public void HandlerOnClosed(object sender, System.EventArgs args) {

        if (StaticVariables.newCarUnlocked == true)
        {
            Time.timeScale = 1;
            CarUnlocked();
            newCarUnlocked.gameObject.SetActive(true);
            levelCompletedImage.gameObject.SetActive(false);
        }
        else
        {
            Time.timeScale = 1;
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
        Debug.Log("Interstatial add gone");
    }

    public void ShowInterstitialAd()
    {
        // If no ad has finished loading, the close outcome runs at once, so the player is not left
        // waiting on an ad.
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
           
        }
        else
        {
            if (StaticVariables.newCarUnlocked == true)
            {
                Time.timeScale = 1;
                CarUnlocked();
                newCarUnlocked.gameObject.SetActive(true);
                levelCompletedImage.gameObject.SetActive(false);
            }
            else
            {
                Time.timeScale = 1;
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }
        }
    }


    public void CarUnlocked()
    {
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        // The event description is the stored CarHide integer as text; a missing key reads as 0.
        eventValue.Add(AFInAppEvents.DESCRIPTION, PlayerPrefs.GetInt("CarHide").ToString());
        AppsFlyer.trackRichEvent("af_achievement_unlocked", eventValue);
    }
}
