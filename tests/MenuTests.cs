/*
 * Exercises the Loading and MainMenu scenes through the Play helpers. Each test calls Load, which
 * empties PlayerPrefs, resets the time scale and every public static field of StaticVariables,
 * runs the optional setup and then starts the scene. Do sends clicks, drags and waits as commands,
 * and Printed captures console output so that ad and link calls can be checked. The tests share
 * PlayerPrefs, StaticVariables and the time scale, which is why each one starts with Load and why
 * parallel test runs are turned off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>Jobs 1 to 8: the Loading and MainMenu scenes.</summary>
public class MenuTests
{
    [Fact]
    public void LoadingShowsProgressTurnsLinksAndGoesOn()
    {
        // Load has already run two frames, so 0.04 s more brings the bar to half way, and the text
        // and the slider must agree on 50% and 0.5.
        Load("Loading");
        Do("wait 0.04");
        Assert.Equal("50%", Text("LoadingText"));
        Assert.Equal(0.5f, Get<Slider>("LoadingSlider").value);
        Assert.True(Shown("StickManLink"));
        Assert.False(Shown("FruitBlasterLink"));
        Assert.Contains("open https://example.org", Printed("click Loading OpenUrl https://example.org"));
        // StaticVariables.loading is not set here, so the load ends in the menu; the second run
        // below sets it and ends in Race.
        Do("wait 0.1");
        Assert.Equal("MainMenu", ActiveScene);

        // At 150 times speed a frame is 3 s, so the links turn before the load ends.
        Load("Loading", () => { StaticVariables.loading = true; UnityEngine.Time.timeScale = 150f; });
        Do("wait 0.02");
        Assert.True(Shown("FruitBlasterLink"));
        Assert.False(Shown("StickManLink"));
        Do("wait 0.1");
        Assert.Equal("Race", ActiveScene);
    }

    [Fact]
    public void FirstLaunchSetsUpTheSaveOnce()
    {
        // On an empty save the menu writes a starting state of 500 coins, with car 0 owned and car
        // 30 not.
        Load("MainMenu");
        Assert.Equal("500", Text("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car0"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car30"));

        PlayerPrefs.SetInt("Coins", 120);
        // SceneManager.LoadScene is called directly instead of Load, because Load would delete the
        // save; the 120 coins then show that the starting values are not written again over an
        // existing save.
        SceneManager.LoadScene("MainMenu");
        Do("wait 0.04");
        Assert.Equal("120", Text("Coins"));
    }

    [Fact]
    public void ExpiredPassRelocksCarsAndAsksForRenewal()
    {
        // Today is read once, so the day written here and the SubsDate checked at the end come
        // from the same date.
        System.DateTime today = System.DateTime.Now;
        Load("MainMenu", () =>
        {
            PlayerPrefs.SetInt("LevelNumber0", 1);
            PlayerPrefs.SetInt("BuyVipDate", today.Day);
            // Month % 12 + 1 is next month, with December (12) giving 1, so the stored purchase
            // lies in a different month from today and the asserts expect an expired pass.
            PlayerPrefs.SetInt("BuyVipMonth", today.Month % 12 + 1);
            PlayerPrefs.SetInt("Car30", 1);
            PlayerPrefs.SetInt("Car19", 1);
            PlayerPrefs.SetInt("AdsUnlock", 1);
        });
        Assert.True(Shown("RenewSubscription"));
        Assert.False(Shown("VipBuyButton"));
        // Expiry clears cars 30 and 19 and the AdsUnlock flag, and it records today's day as
        // SubsDate.
        Assert.Equal(0, PlayerPrefs.GetInt("Car30"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car19"));
        Assert.Equal(0, PlayerPrefs.GetInt("AdsUnlock"));
        Assert.Equal(today.Day, PlayerPrefs.GetInt("SubsDate"));
    }

    [Fact]
    public void MenuButtonsSetVolumesSoundAndPanels()
    {
        Load("MainMenu");
        // Each drag only moves a slider; the click that follows copies the slider's value into its
        // AudioSource.
        Do("drag BgVolumeSlider 0.25", "click MainMenu ChangebgVolumeSlider", "drag ClickVolumeSlider 0.5", "click MainMenu ChangeClickVolumeSlider");
        Assert.Equal(0.25f, Get<AudioSource>("BgSound").volume);
        Assert.Equal(0.5f, Get<AudioSource>("ClickSound").volume);

        Do("click MainMenu ClickSoundPlay", "click MainMenu SetTrue SettingsPanel");
        Assert.True(Get<AudioSource>("ClickSound").isPlaying);
        Assert.True(Shown("SettingsPanel"));
        Do("click MainMenu SetFalse SettingsPanel");
        Assert.False(Shown("SettingsPanel"));
        Assert.Contains("open https://example.org", Printed("click MainMenu OpenUrl https://example.org"));

        // The 1.6 s wait covers the delay before Play switches to Race, where GameSound then
        // carries the background volume chosen in the menu.
        Do("click Carselection Play", "wait 1.6");
        Assert.Equal("Race", ActiveScene);
        Assert.Equal(0.25f, Get<AudioSource>("GameSound").volume);

        // The return to the menu needs 0.2 s before DeletePlayerPrefs can be clicked; afterwards
        // Coins reads back as 0.
        Do("click GameManager MainMenu", "wait 0.2", "click MainMenu DeletePlayerPrefs");
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void CarSelectionShowsLocksLabelsAndTheRightButton()
    {
        // Printed wraps the whole Load, so the banner output from the scene's start is captured.
        // LevelNumber 6 sets the unlock hint, and car 25 expects 4 views.
        string printed = Printed(() => Load("MainMenu", () => PlayerPrefs.SetInt("LevelNumber", 6)));
        Assert.Contains("[AdMob] banner shown", printed);
        Assert.Contains("[AdMob] banner destroyed", Printed("click AdmobBanner ShowBannerAdd"));
        Assert.Equal("Win 2 more levels to unlock a new Car", Text("CarsUnlockText"));
        Assert.Equal("4", Text("Car25Ads"));
        Assert.False(Shown("Lock0"));
        Assert.True(Shown("Lock1"));

        // A drag position of n / 31 selects car panel n, so 14 / 31 lands on panel 14, while 0 and
        // 1 reach the two ends.
        Do("drag CarList " + 14 / 31f);
        Assert.Equal(14, StaticVariables.selectedPanId);
        Assert.True(Shown("UnlockButton14"));
        Assert.False(Shown("PlayButton"));
        // A locked selection swaps the list's background sprite, and it replaces the Play button
        // with that car's unlock button.
        Assert.Equal("LockedBackground", Get<Image>("CarList").sprite.name);

        Do("drag CarList 0");
        Assert.Equal(0, StaticVariables.selectedPanId);
        Assert.True(Shown("PlayButton"));
        Assert.False(Shown("UnlockButton14"));
        Assert.Equal("Background", Get<Image>("CarList").sprite.name);

        Do("drag CarList 1");
        // Position 1 is panel 31, which shows its own LolButton.
        Assert.True(Shown("LolButton"));
    }

    [Fact]
    public void PlayStoresAnUnlockedCarAndRacesButNotALockedOne()
    {
        Load("MainMenu", () => { PlayerPrefs.SetInt("LevelNumber0", 1); PlayerPrefs.SetInt("Car2", 1); });
        // Car 2 is marked as owned before the scene starts, so Play accepts it.
        Do("drag CarList " + 2 / 31f, "click Carselection Play", "wait 1.2");
        // At 1.2 s the scene has not switched yet. The extra 0.3 s shows that the switch falls
        // between 1.2 and 1.5 s, and that CarID is stored as 2.
        Assert.Equal("MainMenu", ActiveScene);
        Do("wait 0.3");
        Assert.Equal(2, PlayerPrefs.GetInt("CarID"));
        Assert.Equal("Race", ActiveScene);
        Assert.True(Shown("Car2"));
        Assert.False(Shown("Car0"));

        Load("MainMenu");
        // Car 5 is not owned on a fresh save, so Play leaves both the scene and CarID unchanged.
        Do("drag CarList " + 5 / 31f, "click Carselection Play", "wait 1.6");
        Assert.Equal("MainMenu", ActiveScene);
        Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
    }

    [Fact]
    public void RewardedVideoUnlocksTheSelectedCar()
    {
        Load("MainMenu");
        Do("drag CarList " + 11 / 31f);
        // The rewarded video finishes within the click and unlocks car 11 at once.
        Assert.Contains("[Unity Ads] test ad shown: rewardedVideo", Printed("click Carselection ShowRewardedAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car11"));
        Assert.True(Shown("PlayButton"));
        Assert.False(Shown("Lock11"));
    }

    [Fact]
    public void MenuStartsItsAdsAndAnalytics()
    {
        string printed = Printed(() => Load("MainMenu"));
        // The interstitial is requested while the menu starts, so it appears in the output
        // captured around Load.
        Assert.Contains("[AdMob] interstitial shown: admob-interstitial-test", printed);
        Assert.NotNull(AppsFlyer.getAppsFlyerId());
        Assert.Contains("[AdMob] rewarded video shown: admob-rewarded-test", Printed("click Admob ShowVideoADD"));

        Do("click AppsFlyer purchaseEventByApssFlyer4");
        Assert.Equal("af_purchase", LastEvent);
        // trackedEvents holds pairs of an event name and its parameters; the last pair is the
        // purchase just sent, with revenue 3.99.
        Assert.Equal("3.99", AppsFlyer.trackedEvents[AppsFlyer.trackedEvents.Count - 1].Value["af_revenue"]);
        Do("click AppsFlyer purchaseEventByApssFlyer_RemoveAds");
        Assert.Equal("af_subscribe", LastEvent);
    }
}
