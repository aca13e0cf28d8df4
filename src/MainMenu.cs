/*
 * Runs the main menu. On first launch it seeds saved progress into PlayerPrefs, then it shows the
 * stored coin count and applies the music and click volume sliders. On start it checks the saved
 * VIP purchase date and the saved subscription date against today's day and month. When a window
 * has passed it opens the renewal panel, which stamps a new subscription date; a lapsed VIP
 * purchase also relocks a set of cars and the ad unlock.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    private float timer;
    public Slider bgVolumeSlider, clickVoulmeSlider;
    public Image renewSubscrption;
    public Text coins;

    public AudioSource bgSound, clickSound;

    public Button vip_BuyButton;
    public int startingCoins;

    void Awake()
    {
        // Time.timeScale is global and persists across scene loads, so resetting it keeps the menu
        // at normal speed if an earlier scene paused the game.
        Time.timeScale = 1f;
        // Both volumes start from the sliders' current values rather than from any saved setting.
        bgSound.volume = bgVolumeSlider.value;
        clickSound.volume = clickVoulmeSlider.value;

        // LevelNumber0 marks that seeding has run. Any value other than 1, including the default 0
        // after DeletePlayerPrefs, runs the whole seeding block again.
        if (PlayerPrefs.GetInt("LevelNumber0") != 1)
        {
            PlayerPrefs.SetInt("AdsUnlock", 0);
            PlayerPrefs.SetInt("LevelNumber0", 1);
            PlayerPrefs.SetInt("Coins", startingCoins);
            PlayerPrefs.SetInt("Car0", 1);
            PlayerPrefs.SetInt("CarID", 0);
            PlayerPrefs.SetInt("CarHide", 1);
            PlayerPrefs.SetInt("Car11", 0);
            PlayerPrefs.SetInt("Car13", 0);
            PlayerPrefs.SetInt("Car14", 0);
            PlayerPrefs.SetInt("Car15", 0);
            PlayerPrefs.SetInt("Car17", 0);
            PlayerPrefs.SetInt("Car23", 0);
            PlayerPrefs.SetInt("Car25", 0);
            PlayerPrefs.SetInt("Car26", 0);
            PlayerPrefs.SetInt("Car28", 0);
            PlayerPrefs.SetInt("Car29", 0);
            PlayerPrefs.SetInt("Car12", 0);
            PlayerPrefs.SetInt("Car16", 0);
            PlayerPrefs.SetInt("Car18", 0);
            PlayerPrefs.SetInt("Car24", 0);
            PlayerPrefs.SetInt("Car27", 0);
            PlayerPrefs.SetInt("Car19", 0);
            PlayerPrefs.SetInt("Car20", 0);
            PlayerPrefs.SetInt("Car21", 0);
            PlayerPrefs.SetInt("Car22", 0);
            PlayerPrefs.SetInt("Car30", 0);
            //New Jet Vip
            PlayerPrefs.SetInt("Vip_try", 0);
            PlayerPrefs.SetInt("Date", 0);
            PlayerPrefs.SetInt("Month", 0);
            PlayerPrefs.SetString("try", "false");
            PlayerPrefs.SetInt("BuyVipDate", 0);
            PlayerPrefs.SetInt("BuyVipMonth", 0);
            PlayerPrefs.SetInt("SubsDate", 0);
            PlayerPrefs.SetInt("SubsMonth", 0);
            PlayerPrefs.SetInt("NewSubsDate", 0);
            PlayerPrefs.SetInt("NewSubsMonth", 0);

            //Vip
            PlayerPrefs.SetInt("Vip", 0);
        }


        // This is read after seeding, so a first launch shows startingCoins.
        coins.text = PlayerPrefs.GetInt("Coins").ToString();



    }

    void Start()
    {
        timer = 0;


        // A zero BuyVipDate means no VIP purchase was recorded, so the expiry check is skipped.
        if (PlayerPrefs.GetInt("BuyVipDate") != 0)
        {
          
                //new calculation 
                string dd1 = System.DateTime.Now.ToString("dd");
                string mm1 = System.DateTime.Now.ToString("MM");
                PlayerPrefs.SetInt("NewBuyVipDate", int.Parse(dd1));
                PlayerPrefs.SetInt("NewBuyVipMonth", int.Parse(mm1));

                //Vip
                vip_BuyButton.gameObject.SetActive(false);

                // Day numbers are compared only within the same month. A purchase on day 3 checked
                // on day 12 gives 9 > 7, so it expires; any change of month expires regardless of
                // the day.
                if ((PlayerPrefs.GetInt("BuyVipMonth") != PlayerPrefs.GetInt("NewBuyVipMonth")) || (PlayerPrefs.GetInt("NewBuyVipDate") - PlayerPrefs.GetInt("BuyVipDate") > 7))
                {
                    
                    ResubscriptionPanel();
                    PlayerPrefs.SetInt("Car19", 0);
                    PlayerPrefs.SetInt("Car20", 0);
                    PlayerPrefs.SetInt("Car21", 0);
                    PlayerPrefs.SetInt("Car22", 0);
                    PlayerPrefs.SetInt("Car12", 0);
                    PlayerPrefs.SetInt("Car11", 0);
                    PlayerPrefs.SetInt("Car13", 0);
                    PlayerPrefs.SetInt("Car14", 0);
                    PlayerPrefs.SetInt("Car15", 0);
                    PlayerPrefs.SetInt("Car17", 0);
                    PlayerPrefs.SetInt("Car23", 0);
                    PlayerPrefs.SetInt("Car25", 0);
                    PlayerPrefs.SetInt("Car26", 0);
                    PlayerPrefs.SetInt("Car28", 0);
                    PlayerPrefs.SetInt("Car29", 0);
                    PlayerPrefs.SetInt("Car30", 0);
                    PlayerPrefs.SetInt("AdsUnlock", 0);
                }
        }

       

        // If the VIP branch already called ResubscriptionPanel, SubsDate now holds today's date,
        // so this check sees a difference of 0 and does not call it a second time.
        if (PlayerPrefs.GetInt("SubsDate") != 0 || PlayerPrefs.GetInt("SubsMonth") != 0)
        {
            Debug.Log("lol");
            //new calculation 
            string dd3 = System.DateTime.Now.ToString("dd");
            string mm3 = System.DateTime.Now.ToString("MM");
            PlayerPrefs.SetInt("NewSubsDate", int.Parse(dd3));
            PlayerPrefs.SetInt("NewSubsMonth", int.Parse(mm3));
            
            // This uses the same month-or-day rule with a two-day window: with a stamp on day 10,
            // the panel opens again from day 13.
            if ((PlayerPrefs.GetInt("NewSubsMonth") != PlayerPrefs.GetInt("SubsMonth")) || (PlayerPrefs.GetInt("NewSubsDate") - PlayerPrefs.GetInt("SubsDate") > 2))
            {
                ResubscriptionPanel();

            }
        }
    }
    
    public void ClickSoundPlay()
    {
        clickSound.Play();
    }

    public void ChangebgVolumeSlider()
    {
        bgSound.volume = bgVolumeSlider.value;
        StaticVariables.soundVolume = bgVolumeSlider.value; 
    }

    public void ChangeClickVolumeSlider()
    {
        clickSound.volume = clickVoulmeSlider.value;
    }

    public void SetTrue(GameObject Target)
    {
        Target.SetActive(true);
    }

    public void SetFalse(GameObject Target)
    {
        Target.SetActive(false);
    }

    /// <summary>
    /// Clearing every key means the next Awake finds LevelNumber0 unset and seeds first-launch
    /// values again.
    /// </summary>
    public void DeletePlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }

    public void OpenUrl(string link)
    {
        Application.OpenURL(link);
    }

    /// <summary>
    /// Stamping today's day and month restarts the two-day window that Start checks.
    /// </summary>
    public void ResubscriptionPanel()
    {
        renewSubscrption.gameObject.SetActive(true);

        string dd3 = System.DateTime.Now.ToString("dd");
        string mm3 = System.DateTime.Now.ToString("MM");
        PlayerPrefs.SetInt("SubsDate", int.Parse(dd3));
        PlayerPrefs.SetInt("SubsMonth", int.Parse(mm3));
    }
    
}
