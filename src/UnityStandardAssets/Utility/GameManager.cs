/*
 * Runs one level from countdown to result. Start loads an AdMob rewarded video, clears the shared
 * StaticVariables flags and starts StartDelay, which freezes time for a 3-2-1-Go and then finds
 * the player, moving objects, front wall and nos objects. Update reacts to levelFailed or
 * levelcompleted, which are set elsewhere: it stops driving, shows panels, pays coins, unlocks
 * cars and advances the LevelNumber preference. StopGame then sets gameEnded for the completion
 * screen. Button handlers restart, go to the next level through an interstitial, revive after a
 * rewarded ad through WatchVideo, and send events to AppsFlyer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.Utility;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;


namespace UnityStandardAssets.Utility
{
    public class GameManager : MonoBehaviour
    {
        [Header("Config")]
        [SerializeField] public string AppIDAdmob;
        [SerializeField] public string AdmobRewardedId;

        /// <summary>
        /// This is the shared AdMob instance. Its OnAdRewarded handler is added in Start and
        /// removed in OnDestroy, so a reloaded scene does not leave a handler pointing at a
        /// destroyed manager.
        /// </summary>
        private RewardBasedVideoAd rewardBasedVideoAdd;

        /// <summary>
        /// Indexed by the CarID preference. The current car's entry is hidden during the countdown
        /// and the end screens and shown while driving.
        /// </summary>
        public GameObject[] tckCanvas;
        public Canvas canvas;
        public Material yellowishMaterial, reddishMaterial, greyMaterail;
        public Image levelFailedImage, levelCompletedImage, newCarUnlocked,vipImage,rateUs,noAds, AdsnotAvailable;
        public Text counterText, levelNumber, coins, levelsToUnlockCar;
        public AudioSource CountdownSound, gameSound, carSound, levelUpSound, levelFailSound, hitsound,
        engineRunningduring321;
        public AudioClip soundClip;
        public Button watchVideo,vip_BuyButton;
        public UnityAds unityAds;

        /// <summary>
        /// These stay null until StartDelay finishes, and Update and WatchVideo use them directly.
        /// They depend on no end flag being set during the countdown.
        /// </summary>
        private GameObject frontWall;
        public GameObject player;
        private Camera mainCamera;
        private GameObject movingObjects;
        private GameObject nos;

        /// <summary>
        /// once makes the fail or complete handling in Update run once per outcome. oneTime opens
        /// the completion panels once, and oneTimeAdd limits Next to a single interstitial.
        /// </summary>
        private bool once, oneTime, oneTimeAdd, oneTimePanels;
        /// <summary>
        /// Counts fails that reached the frozen state, so only the first fail in a scene offers the
        /// watch-video button.
        /// </summary>
        private int findFailTimes;
        /// <summary>
        /// True after a win, which tells Restart to step LevelNumber back. A fail sets it false.
        /// </summary>
        private bool soundPlay, showPreviousLevel;
        private Stopcars stopCarsSirenSound;
        /// <summary>
        /// A one-second delay in scaled time, reset in Start and WatchVideo, before the end screens
        /// slow or freeze time.
        /// </summary>
        private float animTimer;
        /// <summary>
        /// CarID as it was when the scene started, used only to pick the tckCanvas entry.
        /// </summary>
        private int id;

        void Start()
        {

            // Loading the rewarded video up front lets AdsonResume fall back to it when Unity Ads
            // has nothing ready.
            MobileAds.Initialize(AppIDAdmob);
            rewardBasedVideoAdd = RewardBasedVideoAd.Instance;
            rewardBasedVideoAdd.LoadAd(new AdRequest.Builder().Build(), AdmobRewardedId);
            rewardBasedVideoAdd.OnAdRewarded += HandlerOnRewarded;

            gameSound.volume = StaticVariables.soundVolume;
            once = false;
            soundPlay = false;
            oneTime = false;
            oneTimeAdd = false;
            // StaticVariables are static and outlive scene loads, so every flag from the last run
            // is cleared here before play.
            StaticVariables.levelcompleted = false;
            StaticVariables.levelFailed = false;
            StaticVariables.newCarUnlocked = false;
            StaticVariables.started = false;
            StaticVariables.watchVideo = false;
            // Read once here, so a car the completion branch unlocks through CarID is only used
            // after the scene reloads.
            id = PlayerPrefs.GetInt("CarID");
            tckCanvas[id].SetActive(false);


            // LevelNumber is zero-based: a stored 0 shows "Level 1".
            levelNumber.text = "Level " + (PlayerPrefs.GetInt("LevelNumber") + 1);
            coins.text = PlayerPrefs.GetInt("Coins").ToString();

            // Time.timeScale stays 0 until this coroutine ends, so nothing that depends on scaled
            // time moves during the countdown.
            StartCoroutine("StartDelay");

            findFailTimes = 0;
            animTimer = 1f;
            StaticVariables.gameEnded = false;

            if(PlayerPrefs.GetInt("Vip")==1)
            {
                vip_BuyButton.gameObject.SetActive(false);
            }

        }

        void Update()
        {
            // gameEnded is set three seconds after completion by StopGame; the oneTime flag lets
            // the level-completed image and the vip, rate or no-ads panel open only once.
            if (StaticVariables.gameEnded)
            {
                // This runs every frame while gameEnded is true, disabling driving and stopping
                // the nos sound again each time.
                movingObjects.GetComponentInChildren<AutoMoveAndRotate>().enabled = false;
                player.GetComponentInChildren<Player>().enabled = false;
                player.GetComponentInChildren<AutoMoveAndRotate>().enabled = false;
                animTimer -= Time.deltaTime;
                nos.GetComponentInChildren<AudioSource>().Stop();
                canvas.GetComponentInChildren<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

                if(!oneTime)
                {
                    oneTime = true;
                    levelCompletedImage.gameObject.SetActive(true);

                    // By now the completion branch has already advanced LevelNumber, so these
                    // checks see the next index. For example, winning level index 4 arrives here
                    // as 5 and shows the vip panel.
                    if(PlayerPrefs.GetInt ("LevelNumber") == 5 || PlayerPrefs.GetInt ("LevelNumber") == 13 || PlayerPrefs.GetInt ("LevelNumber") == 22 || PlayerPrefs.GetInt ("LevelNumber") == 33 || PlayerPrefs.GetInt ("LevelNumber") == 41)
                    {
                        Debug.Log("onjetime");
                        vipImage.gameObject.SetActive(true);
                    }

                    else if(PlayerPrefs.GetInt ("LevelNumber") == 4 || PlayerPrefs.GetInt ("LevelNumber") == 10 || PlayerPrefs.GetInt ("LevelNumber") == 18)
                    {
                        rateUs.gameObject.SetActive(true);
                    }

                    else if(PlayerPrefs.GetInt ("LevelNumber") == 8 || PlayerPrefs.GetInt ("LevelNumber") == 16 || PlayerPrefs.GetInt ("LevelNumber") == 24 || PlayerPrefs.GetInt ("LevelNumber") == 26 || PlayerPrefs.GetInt ("LevelNumber") == 37 || PlayerPrefs.GetInt ("LevelNumber") == 46)
                    {
                        noAds.gameObject.SetActive(true);
                    }
                }



                // animTimer counts down from 1 in scaled time, and then the game runs at one-fifth
                // speed behind the completion panels.
                if (animTimer <= 0f)
                {
                    Time.timeScale = 0.2f;
                }
                
            }

            // Runs each frame of a fail until time freezes. Sounds stop and driving is disabled;
            // after about one scaled second, time stops and once blocks further passes.
            if (StaticVariables.levelFailed && !once)
            {
                StaticVariables.levelFailed = true;
                carSound.Stop();
                gameSound.Stop();
                animTimer -= Time.deltaTime;

                player.GetComponentInChildren<Player>().enabled = false;
                player.GetComponentInChildren<AutoMoveAndRotate>().enabled = false;
                movingObjects.GetComponentInChildren<AutoMoveAndRotate>().enabled = false;

                // findFailTimes only goes up when time freezes. So the first fail shows the revive
                // button, and later fails in the same scene hide it.
                if(findFailTimes == 0)
                {
                    watchVideo.gameObject.SetActive(true);
                }
                else
                {
                    watchVideo.gameObject.SetActive(false);
                }

                if (animTimer <= 0f)
                {
                    Time.timeScale = 0f;
                    once = true;
                    findFailTimes++;
                }
                levelFailedImage.gameObject.SetActive(true);

                levelFailedImage.gameObject.SetActive(true);
                // A failed level has not advanced LevelNumber, so Restart must replay it without
                // stepping back.
                showPreviousLevel = false;
                tckCanvas[id].SetActive(false);


            }

            // Setting once here also keeps the fail branch above from running if levelFailed is
            // set later in this scene.
            if (StaticVariables.levelcompleted && !once)
            {
                StaticVariables.levelcompleted = true;

                once = true;

                gameSound.Stop();
                carSound.Stop();
                player.GetComponentInChildren<Player>().enabled = false;
                // The Player script is off, but the car's AutoMoveAndRotate is switched on. Nos is
                // turned on, the camera follow is enabled and the front wall is removed.
                player.GetComponentInChildren<AutoMoveAndRotate>().enabled = true;
                movingObjects.GetComponentInChildren<AutoMoveAndRotate>().enabled = false;
                nos.SetActive(true);
                nos.GetComponentInChildren<AudioSource>().Play();
                mainCamera.GetComponentInChildren<SmoothFollow>().enabled = true;
                frontWall.SetActive(false);

                hitsound.volume = 0f;

                // StopGame runs three scaled seconds later and sets gameEnded, which opens the
                // completion screen in the branch above.
                Invoke("StopGame", 3f);
                // Vip players get 100 coins per win and everyone else gets 50. The total is saved
                // to the Coins preference right away.
                if(PlayerPrefs.GetInt("Vip") == 1)
                {
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
                    coins.text = PlayerPrefs.GetInt("Coins").ToString();
                    Debug.Log("1");
                }
                else
                {
                    Debug.Log("2");
                    PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 50);
                    coins.text = PlayerPrefs.GetInt("Coins").ToString();
                }
                coins.text = PlayerPrefs.GetInt("Coins").ToString();

                GameObject[] police = GameObject.FindGameObjectsWithTag("Police");

                

                showPreviousLevel = true;
                tckCanvas[id].SetActive(false);

                // A new car unlocks on winning level indexes 3, 7, 11 and so on up to 39, each
                // only if its CarN preference is not already 1. An unlock also selects that car as
                // CarID, increments CarHide and flags the unlock panel for Next.
                if (PlayerPrefs.GetInt("LevelNumber") == 3 && PlayerPrefs.GetInt("Car1") != 1)
                {
                    PlayerPrefs.SetInt("Car1", 1);
                    PlayerPrefs.SetInt("CarID", 1);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    Debug.Log("Car Assigned");
                    StaticVariables.newCarUnlocked = true;

                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 7 && PlayerPrefs.GetInt("Car2") != 1)
                {
                    PlayerPrefs.SetInt("Car2", 1);
                    PlayerPrefs.SetInt("CarID", 2);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 11 && PlayerPrefs.GetInt("Car3") != 1)
                {
                    PlayerPrefs.SetInt("Car3", 1);
                    PlayerPrefs.SetInt("CarID", 3);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 15 && PlayerPrefs.GetInt("Car4") != 1)
                {
                    PlayerPrefs.SetInt("Car4", 1);
                    PlayerPrefs.SetInt("CarID", 4);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 19 && PlayerPrefs.GetInt("Car5") != 1)
                {
                    PlayerPrefs.SetInt("Car5", 1);
                    PlayerPrefs.SetInt("CarID", 5);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 23 && PlayerPrefs.GetInt("Car6") != 1)
                {
                    PlayerPrefs.SetInt("Car6", 1);
                    PlayerPrefs.SetInt("CarID", 6);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 27 && PlayerPrefs.GetInt("Car7") != 1)
                {
                    PlayerPrefs.SetInt("Car7", 1);
                    PlayerPrefs.SetInt("CarID", 7);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 31 && PlayerPrefs.GetInt("Car8") != 1)
                {
                    PlayerPrefs.SetInt("Car8", 1);
                    PlayerPrefs.SetInt("CarID", 8);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 35 && PlayerPrefs.GetInt("Car9") != 1)
                {
                    PlayerPrefs.SetInt("Car9", 1);
                    PlayerPrefs.SetInt("CarID", 9);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }
                else if (PlayerPrefs.GetInt("LevelNumber") == 39 && PlayerPrefs.GetInt("Car10") != 1)
                {
                    PlayerPrefs.SetInt("Car10", 1);
                    PlayerPrefs.SetInt("CarID", 10);
                    PlayerPrefs.SetInt("CarHide", PlayerPrefs.GetInt("CarHide") + 1);
                    StaticVariables.newCarUnlocked = true;
                }

                //for next car:
                int levelsWonSinceLastCar = (PlayerPrefs.GetInt("LevelNumber") + 1) % 4;

                if (levelsWonSinceLastCar == 0)
                {
                    levelsToUnlockCar.text = "Win 4 more levels to unlock a new Car";
                }
                else
                {
                    levelsToUnlockCar.text = "Win " + (4 - levelsWonSinceLastCar) + " more levels to unlock a new Car";
                }


                // Index 51 is treated as the last level. Winning it wraps back to 0 without
                // sending the level-achieved event.
                if (PlayerPrefs.GetInt("LevelNumber") == 51)
                {
                    PlayerPrefs.SetInt("LevelNumber", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
                    LevelAchieved();
                }
            }
        }


        public void Restart()
        {
            Time.timeScale = 1f;
            // LevelNumber was already advanced on completion, so restarting a won level steps it
            // back to replay the same one; 0 after the wrap steps back to 51.
            if (showPreviousLevel)
            {
                PlayerPrefs.SetInt("LevelNumber", (PlayerPrefs.GetInt("LevelNumber") + 51) % 52);
            }
            // The reloaded scene's Start clears these flags too.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

            StaticVariables.levelcompleted = false;
            StaticVariables.levelFailed = false;
        }

        /// <summary>
        /// Without AdsUnlock, the first call shows an interstitial, and OnVideoAdClosed moves on
        /// when it closes. Any further call in the scene only clears the end flags.
        /// </summary>
        public void Next()
        {
            if(PlayerPrefs.GetInt("AdsUnlock") != 1)
            {
                if (!oneTimeAdd)
                {
                    oneTimeAdd = true;

                    unityAds.ShowRegularAd(OnVideoAdClosed);
                }


                StaticVariables.levelcompleted = false;
                StaticVariables.levelFailed = false;

            }
            else
            {
                StaticVariables.levelcompleted = false;
                StaticVariables.levelFailed = false;
                // With ads removed, the unlock panel or reload happens at once, the same way
                // OnVideoAdClosed handles it after an ad.
                if (StaticVariables.newCarUnlocked)
                {
                    CarUnlocked();
                    newCarUnlocked.gameObject.SetActive(true);
                    levelCompletedImage.gameObject.SetActive(false);
                }
                else
                {
                    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                }
            }

        }

        public void SetTrue(GameObject Target)
        {
            Target.SetActive(true);
        }

        public void SetFalse(GameObject Target)
        {
            Target.SetActive(false);
        }

        public void MainMenu()
        {
            // timeScale is global and survives scene loads, so the 0 or 0.2 left by the end
            // screens has to be reset here.
            Time.timeScale = 1f;
            StaticVariables.levelcompleted = false;
            StaticVariables.levelFailed = false;
            StaticVariables.loading = false;
            SceneManager.LoadScene("Loading");
        }

        /// <summary>
        /// Revives the player after a fail. It clears levelFailed and once so that a later fail is
        /// handled again, restores time, re-enables driving, sets health to 50 and shows the
        /// controls.
        /// </summary>
        public void WatchVideo()
        {
            stopCarsSirenSound = GameObject.FindGameObjectWithTag("Level").GetComponent<Stopcars>();
            // The siren only restarts if the Level-tagged object has a Stopcars component.
            if (stopCarsSirenSound != null)
            {
                stopCarsSirenSound.PlayPoliceSiren();
            }

            StaticVariables.levelFailed = false;
            Time.timeScale = 1f;
            once = false;
            animTimer = 1f;
            tckCanvas[id].SetActive(true);

            movingObjects.GetComponentInChildren<AutoMoveAndRotate>().enabled = true;
            player.GetComponentInChildren<Player>().enabled = true;
            player.GetComponentInChildren<AutoMoveAndRotate>().enabled = true;

            player.GetComponent<Player>().healthSlider.value = 50f;
            player.GetComponent<Player>().ShowTextValue();
            // Collider and gravity stay off until EnableCollider runs 0.8 scaled seconds later, so
            // the revived car cannot collide straight away.
            player.GetComponentInChildren<BoxCollider>().enabled = false;
            player.GetComponentInChildren<Rigidbody>().useGravity = false;
            levelFailSound.Stop();
            Invoke("EnableCollider", 0.8f);
            levelFailedImage.gameObject.SetActive(false);
            gameSound.Play();
            carSound.Play();

            // Marks the revive as used for code that reads StaticVariables.watchVideo. Start
            // resets it for the next scene.
            StaticVariables.watchVideo = true;
        }

        /// <summary>
        /// Counts down in real time because timeScale is 0. It shows 3 at 0.6 s, 2 at 1.6 s, 1 at
        /// 2.6 s and Go at 3.6 s, and finishes at 4.6 s.
        /// </summary>
        public IEnumerator StartDelay()
        {
            Time.timeScale = 0f;

            // realtimeSinceStartup ignores timeScale, so these deadlines pass while the game is
            // frozen.
            float oneSecondPassed = Time.realtimeSinceStartup + 0.6f;
            float twoSecondPassed = Time.realtimeSinceStartup + 1.6f;
            float threeSecondPassed = Time.realtimeSinceStartup + 2.6f;
            float fourSecondPassed = Time.realtimeSinceStartup + 3.6f;
            float fiveSecondPassed = Time.realtimeSinceStartup + 4.6f;


            while (Time.realtimeSinceStartup < fiveSecondPassed)
            {
                if (Time.realtimeSinceStartup >= oneSecondPassed && Time.realtimeSinceStartup <= twoSecondPassed)
                {
                    counterText.text = "3";
                    // soundPlay makes the countdown clip play only once, even though "3" is set
                    // again on every frame in its window.
                    if (!soundPlay)
                    {
                        CountdownSound.PlayOneShot(soundClip);
                        soundPlay = true;
                    }
                }
                else if (Time.realtimeSinceStartup >= twoSecondPassed && Time.realtimeSinceStartup <= threeSecondPassed)
                {
                    counterText.text = "2";
                }
                else if (Time.realtimeSinceStartup >= threeSecondPassed && Time.realtimeSinceStartup <= fourSecondPassed)
                {
                    counterText.text = "1";
                }
                else if (Time.realtimeSinceStartup >= fourSecondPassed && Time.realtimeSinceStartup <= fiveSecondPassed)
                {
                    counterText.text = "Go";
                }

                // Waits one frame. Coroutine frame waits still run while timeScale is 0.
                yield return 0;
            }
            tckCanvas[id].SetActive(true);
            counterText.gameObject.SetActive(false);
            counterText.text = "3";
            Time.timeScale = 1f;
            carSound.Play();
            // The scene objects are looked up only after the countdown, and Update's end-of-level
            // branches rely on them being found here.
            player = GameObject.FindGameObjectWithTag("Player");
            movingObjects = GameObject.FindGameObjectWithTag("MovingObjects");
            frontWall = GameObject.FindGameObjectWithTag("FrontWall");
            nos = GameObject.FindGameObjectWithTag("Nos");
            StaticVariables.started = true;
            engineRunningduring321.Stop();
            // nos is found while it is still active and then hidden. FindGameObjectWithTag skips
            // inactive objects, so this order matters.
            nos.SetActive(false);
            mainCamera = Camera.main;


        }

        void OnDestroy()
        {
            // Unhooks from the shared AdMob instance so its reward event no longer calls into this
            // destroyed manager.
            rewardBasedVideoAdd.OnAdRewarded -= HandlerOnRewarded;
        }

        void StopGame()
        {
            // Set three seconds after completion; Update then opens the completion screen.
            StaticVariables.gameEnded = true;
            levelUpSound.Play();
        }

        public void Collect()
        {
            StaticVariables.loading = false;
            // Goes to the Loading scene with loading cleared, like MainMenu, but leaves the end
            // flags and time scale unchanged.
            SceneManager.LoadScene("Loading");
        }

        /// <summary>
        /// Invoked 0.8 s after WatchVideo to restore the player's collisions and gravity.
        /// </summary>
        public void EnableCollider()
        {
            player.GetComponentInChildren<BoxCollider>().enabled = true;
            player.GetComponentInChildren<Rigidbody>().useGravity = true;
        }

        public void OpenUrl(string link)
        {
            Application.OpenURL(link);


            // Besides opening the link, it logs an af_rate event with no values.
            AppsFlyer.trackRichEvent("af_rate", new Dictionary<string, string>());

        }

        #region unityAd
        public void PlayRewardedAd()
        {
            unityAds.ShowRewardedAdd(OnRewardedAdClosed);
        }

        public void PlayVideoAdd()
        {
            unityAds.ShowRegularAd(OnVideoAdClosed);
        }
        /// <summary>
        /// The result is ignored. Any close shows the new-car panel and reports the unlock if a car
        /// was unlocked, otherwise it reloads the scene into the already advanced level.
        /// </summary>
        public void OnVideoAdClosed(ShowResult result)
        {
            Debug.Log("Video ad closed");
            if (StaticVariables.newCarUnlocked)
            {
                CarUnlocked();
                newCarUnlocked.gameObject.SetActive(true);
                levelCompletedImage.gameObject.SetActive(false);
            }
            else
            {
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
            }

        }
        #endregion
        public void OnRewardedAdClosed(ShowResult result)
        {

            Debug.Log("Rewardedr ad closed");
            // Only a finished ad revives the player. A skipped or failed ad just sets time back to
            // 1, and the fail panel stays up.
            if (result == ShowResult.Finished)
            {
                WatchVideo();
            }
            else if (result == ShowResult.Skipped)
            {
                Debug.Log("VideoAddSkipped");
                Time.timeScale = 1f;
            }
            else if (result == ShowResult.Failed)
            {
                //this is called if something went wrong with the ad.
                Debug.Log("ad showing failed");
                Time.timeScale = 1f;
            }


        }

        public void NormalFlowGame()
        {
            //this is for continue playing the game after an advertismeen
            Time.timeScale = 1f;
        }

        /// <summary>
        /// Tries Unity Ads first, then the AdMob video loaded in Start, and otherwise shows the
        /// not-available panel. With AdsUnlock set, it revives directly without an ad.
        /// </summary>
        public void AdsonResume()
        {
            if (PlayerPrefs.GetInt("AdsUnlock") != 1)
            {
                if (Advertisement.IsReady())
                {
                    unityAds.ShowRewardedAdd(OnRewardedAdClosed);
                }
                else if (rewardBasedVideoAdd.IsLoaded())
                {
                    // After an AdMob video, the revive comes through HandlerOnRewarded rather than
                    // a close callback.
                    rewardBasedVideoAdd.Show();
                }
                else
                {
                    AdsnotAvailable.gameObject.SetActive(true);
                }
            }
            else
            {
                WatchVideo();
            }
        }
        /// <summary>
        /// The AdMob reward callback hooked in Start; it revives the player the same way as a
        /// finished Unity ad.
        /// </summary>
        public void HandlerOnRewarded(object sender, System.EventArgs args)
        {
            Debug.Log("Admob Rewarded add gone");
            WatchVideo();
        }
        /// <summary>
        /// Sends a purchase event with fixed currency, revenue and quantity values.
        /// </summary>
        public void purchaseEventByApssFlyer5(){
            Dictionary<string,string> eventValue = new Dictionary<string, string>();
            eventValue.Add("af_currency","USD");
            eventValue.Add("af_revenue","4.99");
            eventValue.Add("af_quantity","1");
            AppsFlyer.trackRichEvent ("af_purchase", eventValue);
            Debug.Log("Bought5");
        }
        /// <summary>
        /// Called after LevelNumber has been incremented, so it reports the new zero-based index.
        /// </summary>
        public void LevelAchieved()
        {
            Dictionary<string,string> eventValue = new Dictionary<string, string>();
            eventValue.Add("af_level", PlayerPrefs.GetInt("LevelNumber").ToString());
            AppsFlyer.trackRichEvent ("af_level_achieved", eventValue);
        }
        /// <summary>
        /// Reports the CarHide value, which each unlock in Update increments.
        /// </summary>
        public void CarUnlocked()
        {
            Dictionary<string,string> eventValue = new Dictionary<string, string>();
            eventValue.Add("af_description",PlayerPrefs.GetInt("CarHide").ToString());
            AppsFlyer.trackRichEvent ("af_achievement_unlocked", eventValue);
        }
    }
}
