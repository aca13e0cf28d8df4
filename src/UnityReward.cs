/*
 * Shows a rewarded video from Unity Ads if ready, otherwise from the preloaded AdMob ad, otherwise
 * activates a panel instead. When AdMob grants a reward, the handler reads
 * StaticVariables.selectedPanId and writes the matching "Car" PlayerPrefs key. Ids 11 and 13 are
 * set to 1, and the other listed ids are incremented. Rewards from the Unity path reach only the
 * caller's callback.
 */
using UnityEngine.Purchasing;
using System;
//Unity Ads
using UnityEngine.Advertisements;
//Admob Ads
using GoogleMobileAds.Api;
using UnityEngine;

public class UnityReward : MonoBehaviour
{
    [Header("Config")]
    [SerializeField] string gameId;
    [SerializeField] bool testMode = true;
    [SerializeField] string rewardedVidePlacement;
    RewardBasedVideoAd rewardBasedVideoAdd;
    [Header("Config")]
    [SerializeField] public string AppIDAdmob;
    [SerializeField] public string AdmobRewardedId;
    public GameObject AdnotShowPanel;

    UnityReward unityReward;

    private void Awake()
    {
        Advertisement.Initialize(gameId, testMode);
        MobileAds.Initialize(AppIDAdmob);
        // This is the same singleton that UnityAds subscribes to, so if both components exist,
        // both handlers run on each AdMob reward.
        rewardBasedVideoAdd = RewardBasedVideoAd.Instance;
        rewardBasedVideoAdd.LoadAd(new AdRequest.Builder().Build(), AdmobRewardedId);
        rewardBasedVideoAdd.OnAdRewarded += HandlerOnRewarded;
    }

    private void OnDestroy()
    {
        rewardBasedVideoAdd.OnAdRewarded -= HandlerOnRewarded;
    }

    
    public void ShowRewardedAdd(System.Action<ShowResult> callback)
    {
        if (PlayerPrefs.GetInt("AdsUnlock") != 1)
        {
            if (Advertisement.IsReady(rewardedVidePlacement) )
            {
                var options = new ShowOptions { resultCallback = callback };
                Advertisement.Show(rewardedVidePlacement, options);
            }
             else if (rewardBasedVideoAdd.IsLoaded())
            {
                rewardBasedVideoAdd.Show();
            }
               else
            {
               // AdnotShowPanel must be assigned in the inspector, or this line throws when
               // neither network has an ad ready.
               AdnotShowPanel.SetActive(true);
            }

        }
    }

    public void HandlerOnRewarded(object sender, EventArgs args)
    {
        Debug.Log("Admob Rewarded add gone");
        
        // Only ids in this chain earn anything; any other selectedPanId just logs and changes no
        // preference.
        if (StaticVariables.selectedPanId == 11)
        {
             Debug.Log("11");
            PlayerPrefs.SetInt("Car11", 1);
        }
        else if (StaticVariables.selectedPanId == 13)
        {
            PlayerPrefs.SetInt("Car13", 1);

        }
        else if (StaticVariables.selectedPanId == 14)
        {
            // A missing Car14 key reads as 0, so the first reward stores 1 and the next stores 2.
            PlayerPrefs.SetInt("Car14", PlayerPrefs.GetInt("Car14") + 1);

        }
        else if (StaticVariables.selectedPanId == 15)
        {
            PlayerPrefs.SetInt("Car15", PlayerPrefs.GetInt("Car15") + 1);

        }
        else if (StaticVariables.selectedPanId == 17)
        {
            PlayerPrefs.SetInt("Car17", PlayerPrefs.GetInt("Car17") + 1);

        }
        else if (StaticVariables.selectedPanId == 23)
        {
            PlayerPrefs.SetInt("Car23", PlayerPrefs.GetInt("Car23") + 1);

        }
        else if (StaticVariables.selectedPanId == 25)
        {
            PlayerPrefs.SetInt("Car25", PlayerPrefs.GetInt("Car25") + 1);

        }
        else if (StaticVariables.selectedPanId == 26)
        {
            PlayerPrefs.SetInt("Car26", PlayerPrefs.GetInt("Car26") + 1);

        }
        else if (StaticVariables.selectedPanId == 28)
        {
            PlayerPrefs.SetInt("Car28", PlayerPrefs.GetInt("Car28") + 1);

        }
        else if (StaticVariables.selectedPanId == 29)
        {
            PlayerPrefs.SetInt("Car29", PlayerPrefs.GetInt("Car29") + 1);

        }

    }
}
