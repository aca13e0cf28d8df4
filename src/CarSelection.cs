/*
 * Drives the car-selection screen. At start it shows the remaining rewarded-ad counts and the
 * levels left until the next unlock, hides lock icons for owned cars, and shows a banner unless
 * ads are disabled. On every physics step, FixedUpdate reads the selected panel from
 * StaticVariables.selectedPanId and chooses between the common play button and per-car unlock
 * buttons by comparing stored Car<N> values with each car's threshold. OnRewardedAdClosed adds
 * finished ads toward those thresholds. Play starts a 1.3-second timer that Update counts down
 * before saving CarID and loading the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class Carselection : MonoBehaviour
{
    InterstitialAd interstitialAd;
    public GameObject[] Cars;
    /// <summary>
    /// lockImage is indexed by car index, like Cars, while playBtns is indexed by car index minus
    /// 11, so playBtns[0] belongs to car 11.
    /// </summary>
    public Image[] lockImage;
    public Button[] playBtns;
    /// <summary>
    /// playBtn is the common play button for any usable car; lol is shown only while panel 31 is
    /// selected.
    /// </summary>
    public Button playBtn,lol;
    public Text carsUnlockText;
    public Sprite LockedBackgroundImage,previosImage;
    public ScrollRect scroll;
    public AudioSource playSOund;
    public AdmobBanner bannerView;
   /// <summary>
   /// Labels showing how many more rewarded ads each of these cars still needs.
   /// </summary>
   public Text car14_adsnum, car15_adsnum, car17_adsnum, car23_adsnum, car25_adsnum, car26_adsnum, car28_adsnum, car29_adsnum;

    public UnityReward unityReward;
    /// <summary>
    /// Set by Play and cleared by Update when the timer runs out; it gates the countdown.
    /// </summary>
    bool once;

    int selected;
    /// <summary>
    /// Countdown in seconds before the scene switch; it is reset to 1.3 each time it expires.
    /// </summary>
    float timer = 1.3f;

    public void Start()
    {
        // Each label shows the threshold minus the ads already watched. Cars 14, 15 and 17 need 2,
        // car 23 needs 3, and cars 25, 26, 28 and 29 need 4; for example, Car23 = 1 shows 2.
        car14_adsnum.text = (2 - PlayerPrefs.GetInt("Car14")).ToString();
        car15_adsnum.text = (2 - PlayerPrefs.GetInt("Car15")).ToString();
        car17_adsnum.text = (2 - PlayerPrefs.GetInt("Car17")).ToString();
        car23_adsnum.text = (3 - PlayerPrefs.GetInt("Car23")).ToString();
        car25_adsnum.text = (4 - PlayerPrefs.GetInt("Car25")).ToString();
        car26_adsnum.text = (4 - PlayerPrefs.GetInt("Car26")).ToString();
        car28_adsnum.text = (4 - PlayerPrefs.GetInt("Car28")).ToString();
        car29_adsnum.text = (4 - PlayerPrefs.GetInt("Car29")).ToString();
        once = false;

        // A new car unlocks every 4 levels; for example, LevelNumber 6 gives 6 % 4 = 2, so the
        // text asks for 2 more. A multiple of 4, including 0, reads as 4 more.
        if (PlayerPrefs.GetInt("LevelNumber") % 4 == 0)
        {
            carsUnlockText.text = "Win " + 4 + " more levels to unlock a new Car";
        }
        else
        {
            carsUnlockText.text = "Win " + (4 - PlayerPrefs.GetInt("LevelNumber") % 4) + " more levels to unlock a new Car";
        }

        for (int i = 0; i < Cars.Length; i++)
        {
            // Any stored Car<i> value of 1 or more hides the lock; a missing key reads 0, so the
            // lock shows.
            if (PlayerPrefs.GetInt("Car" + i) >= 1)
            {
                lockImage[i].gameObject.SetActive(false);
            }
            else
            {
                lockImage[i].gameObject.SetActive(true);
            }
        }

        // The banner is requested only when AdsUnlock is not 1.
        if (PlayerPrefs.GetInt("AdsUnlock") != 1)
        {
            bannerView.ShowBannerAdd();
        }
    }
    /// <summary>
    /// Recomputes the buttons on every physics step rather than on a selection event, so the view
    /// follows selectedPanId and the stored car values as soon as either changes.
    /// </summary>
    void FixedUpdate()
    {

        // Panel 0 shows the common play button and hides only the first unlock button.
        if (StaticVariables.selectedPanId == 0)
        {
            playBtn.gameObject.SetActive(true);
            playBtns[0].gameObject.SetActive(false);
        }
        else if (StaticVariables.selectedPanId > 0 && StaticVariables.selectedPanId <= 10)
        {
            // Panels 1 to 10 are always playable here: the common button shows and every unlock
            // button is hidden.
            playBtn.gameObject.SetActive(true);
            for (int i = 0; i < playBtns.Length; i++)
            {
                playBtns[i].gameObject.SetActive(false);
            }
        }
        else if (StaticVariables.selectedPanId >= 11)
        {
            // From panel 11 up, the common button is hidden first and shown again only when the
            // selected car passes its check below.
            playBtn.gameObject.SetActive(false);
            for (int i = 0; i < playBtns.Length; i++)
            {
                // Only the button at selectedPanId - 11 is handled; for example, panel 14 matches
                // i = 3, and every other button is hidden in the else branch.
                if (StaticVariables.selectedPanId - 11 == i)
                {
                    // Cars 11 and 13 need a stored value of exactly 1; the branches below also
                    // compare for equality, so the count must equal the threshold.
                    if (StaticVariables.selectedPanId == 11 && PlayerPrefs.GetInt("Car11") == 1)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 13 && PlayerPrefs.GetInt("Car13") == 1)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 14 && PlayerPrefs.GetInt("Car14") == 2)
                    {
                        // Cars 14, 15 and 17 count as unlocked at exactly 2 finished ads, which
                        // matches the labels set in Start.
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 15 && PlayerPrefs.GetInt("Car15") == 2)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 17 && PlayerPrefs.GetInt("Car17") == 2)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 23 && PlayerPrefs.GetInt("Car23") == 3)
                    {
                        // Car 23 needs exactly 3 finished ads, and cars 25, 26, 28 and 29 below
                        // need exactly 4.
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 25 && PlayerPrefs.GetInt("Car25") == 4)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 26 && PlayerPrefs.GetInt("Car26") == 4)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 28 && PlayerPrefs.GetInt("Car28") == 4)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }  else if (StaticVariables.selectedPanId == 29 && PlayerPrefs.GetInt("Car29") == 4)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 12)
                    {
                        // For cars 12, 16, 18, 24 and 27, the unlock button stays visible and the
                        // common button hidden while locked; once the stored value is 1, the roles
                        // swap.
                        if (PlayerPrefs.GetInt("Car12") == 1)
                        {
                            playBtn.gameObject.SetActive(true);
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                            lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        }
                        else
                        {
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(true);
                            playBtn.gameObject.SetActive(false);
                        }
                    }
                    else if (StaticVariables.selectedPanId == 16)
                    {
                        if (PlayerPrefs.GetInt("Car16") == 1)
                        {
                            playBtn.gameObject.SetActive(true);
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                            lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        }
                        else
                        {
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(true);
                            playBtn.gameObject.SetActive(false);
                        }
                    }
                    else if (StaticVariables.selectedPanId == 18)
                    {
                        if (PlayerPrefs.GetInt("Car18") == 1)
                        {
                            playBtn.gameObject.SetActive(true);
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                            lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        }
                        else
                        {
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(true);
                            playBtn.gameObject.SetActive(false);
                        }
                    }
                    else if (StaticVariables.selectedPanId == 24)
                    {
                        if (PlayerPrefs.GetInt("Car24") == 1)
                        {
                            playBtn.gameObject.SetActive(true);
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                            lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        }
                        else
                        {
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(true);
                            playBtn.gameObject.SetActive(false);
                        }
                    }
                    else if (StaticVariables.selectedPanId == 27)
                    {
                        if (PlayerPrefs.GetInt("Car27") == 1)
                        {
                            playBtn.gameObject.SetActive(true);
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(false);
                            lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                        }
                        else
                        {
                            playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(true);
                            playBtn.gameObject.SetActive(false);
                        }
                    }
                    else if (StaticVariables.selectedPanId == 19 && PlayerPrefs.GetInt("Car19") == 1)
                    {
                        // Cars 19, 20, 21, 22 and 30 show the common button at value 1, but this
                        // branch leaves their unlock button in whatever state the previous step
                        // set.
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 20 && PlayerPrefs.GetInt("Car20") == 1)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 21 && PlayerPrefs.GetInt("Car21") == 1)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 22 && PlayerPrefs.GetInt("Car22") == 1)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                    }
                    else if (StaticVariables.selectedPanId == 30 && PlayerPrefs.GetInt("Car30") == 1)
                    {
                        playBtn.gameObject.SetActive(true);
                        lockImage[StaticVariables.selectedPanId].gameObject.SetActive(false);
                    }
                    else
                    {
                        // Any other locked case shows the car's own unlock button, while the
                        // common button stays hidden from above.
                        playBtns[StaticVariables.selectedPanId - 11].gameObject.SetActive(true);
                    }
                }
                else
                {
                    playBtns[i].gameObject.SetActive(false);
                }
            }
            // The extra lol button appears only when panel 31 is selected.
            if (StaticVariables.selectedPanId == 31)
                lol.gameObject.SetActive(true);
            else
                lol.gameObject.SetActive(false);
        }

        // Each pass makes the same check on the selected car. With 32 or more cars, reaching i =
        // 31 returns, which also ends FixedUpdate.
        for (int i = 0; i < Cars.Length; i++)
        {
            if(i == 31)
                return;
            // If the selected car's first child is active, the scroll view background is
            // LockedBackgroundImage; otherwise it is previosImage.
            if (Cars[StaticVariables.selectedPanId].transform.GetChild(0).gameObject.activeInHierarchy)
            {
                scroll.GetComponent<Image>().sprite = LockedBackgroundImage;
            }
            else
            {
                scroll.GetComponent<Image>().sprite = previosImage;
            }
                
        }
    }

    private void Update()
    {
        // Counts down only after Play. Time.deltaTime is scaled by Time.timeScale, so the 1.3
        // seconds stretch, or stop entirely at timeScale 0.
        if (once)
        {
            timer -= Time.deltaTime;
            if (timer <= 0.0f)
            {
                once = false;
                timer = 1.3f;
                // Loads the game only when the selected car's stored value is between 1 and 4. At
                // 0, a missing key, or above 4, nothing happens, and the timer has already reset.
                if (PlayerPrefs.GetInt("Car" + StaticVariables.selectedPanId) == 1 || PlayerPrefs.GetInt("Car" + StaticVariables.selectedPanId)==2 || PlayerPrefs.GetInt("Car" + StaticVariables.selectedPanId) == 3 || PlayerPrefs.GetInt("Car" + StaticVariables.selectedPanId) == 4)
                {
                    // CarID hands the choice to the game scene, where CarLoader reads it to decide
                    // which car to activate.
                    PlayerPrefs.SetInt("CarID", StaticVariables.selectedPanId);
                    StaticVariables.loading = true;
                    SceneManager.LoadScene("Loading");
                }
            }
        }
    }
    /// <summary>
    /// Callback handed to unityReward.ShowRewardedAdd by ShowRewardedAd; only a Finished result
    /// records progress for the selected car.
    /// </summary>
    public void OnRewardedAdClosed(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished");
                // Cars 11 and 13 unlock with a single ad, so their value is set straight to 1.
                if (StaticVariables.selectedPanId == 11)
                {
                    PlayerPrefs.SetInt("Car11", 1);
                }
                else if (StaticVariables.selectedPanId == 13)
                {
                    PlayerPrefs.SetInt("Car13", 1);
                }
                else if (StaticVariables.selectedPanId == 14)
                {
                    // Multi-ad cars add one per finished ad and refresh their remaining-count
                    // label; for example, Car25 going from 2 to 3 shows 4 - 3 = 1.
                    PlayerPrefs.SetInt("Car14", PlayerPrefs.GetInt("Car14") + 1);
                    car14_adsnum.text = (2 - PlayerPrefs.GetInt("Car14")).ToString();
                }
                else if (StaticVariables.selectedPanId == 15)
                {
                    PlayerPrefs.SetInt("Car15", PlayerPrefs.GetInt("Car15") + 1);
                    car15_adsnum.text = (2 - PlayerPrefs.GetInt("Car15")).ToString();
                }
                else if (StaticVariables.selectedPanId == 17)
                {
                    PlayerPrefs.SetInt("Car17", PlayerPrefs.GetInt("Car17") + 1);
                    car17_adsnum.text = (2 - PlayerPrefs.GetInt("Car17")).ToString();
                }
                else if (StaticVariables.selectedPanId == 23)
                {
                    PlayerPrefs.SetInt("Car23", PlayerPrefs.GetInt("Car23") + 1);
                    car23_adsnum.text = (3 - PlayerPrefs.GetInt("Car23")).ToString();
                }
                else if (StaticVariables.selectedPanId == 25)
                {
                    PlayerPrefs.SetInt("Car25", PlayerPrefs.GetInt("Car25") + 1);
                    car25_adsnum.text = (4 - PlayerPrefs.GetInt("Car25")).ToString();
                }
               else if (StaticVariables.selectedPanId == 26)
                {
                    PlayerPrefs.SetInt("Car26", PlayerPrefs.GetInt("Car26") + 1);
                    car26_adsnum.text = (4 - PlayerPrefs.GetInt("Car26")).ToString();
                }
                else if (StaticVariables.selectedPanId == 28)
                {
                    PlayerPrefs.SetInt("Car28", PlayerPrefs.GetInt("Car28") + 1);
                    car28_adsnum.text = (4 - PlayerPrefs.GetInt("Car28")).ToString();
                }
                else if (StaticVariables.selectedPanId == 29)
                {
                    PlayerPrefs.SetInt("Car29", PlayerPrefs.GetInt("Car29") + 1);
                    car29_adsnum.text = (4 - PlayerPrefs.GetInt("Car29")).ToString();
                }
                // Other panels get nothing, and Finished leaves Time.timeScale unchanged, unlike
                // Skipped and Failed.
                break;
            case ShowResult.Skipped:
                Debug.Log("VideoAddSkipped");
                // Skipped and Failed both resume time by setting Time.timeScale back to 1.
                Time.timeScale = 1f;
                break;
            case ShowResult.Failed:
                Debug.Log("ad showing failed");
                Time.timeScale = 1f;
                break;
        }
    }

    public void ShowRewardedAd()
    {
            unityReward.ShowRewardedAdd(OnRewardedAdClosed);
    }
    public void Play()
    {
        // Only the sound and the delay start here; the scene change happens later in Update, once
        // the timer runs out.
        playSOund.Play();
        // StaticVariables.loading is raised here at once and again just before the scene loads.
        StaticVariables.loading = true;
        once = true;
    }
}
