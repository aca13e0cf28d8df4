/*
 * Checks in bulk the rules that the scene tests rest on. These cover how the level number picks
 * environment, light, health and skid, which finished levels unlock cars, and where the level
 * count wraps. They also cover how the pass and its reminder are dated, how ads fall back when
 * Unity Ads serves none, and how many views each ad car needs. Each case loads a scene with
 * prepared PlayerPrefs and reads back UI state, PlayerPrefs and StaticVariables.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void EnvironmentLightHealthAndSkidFollowTheLevel()
    {
        // Each row gives a level and what it must show: its environment index out of five, the
        // light intensity, the maximum health and the skid material. Levels 0 and 51 share
        // environment 0 but differ in health, 100 against 200.
        var levels = new (int level, int environment, float light, float health, string skid)[]
        {
            (0, 0, 2, 100, "Grey"), (3, 0, 2, 150, "Grey"), (6, 1, 1, 150, "Yellowish"), (9, 2, 1, 150, "Reddish"),
            (13, 3, 3, 200, "Brownish"), (22, 4, 3, 250, "Brownish"), (29, 2, 1, 300, "Reddish"),
            (37, 1, 1, 300, "Yellowish"), (51, 0, 2, 200, "Grey"),
        };
        foreach (var expected in levels)
        {
            Load("Race", () => PlayerPrefs.SetInt("LevelNumber", expected.level));
            // Exactly one of the five environments is active, and dust appears only in environment
            // 1.
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal(i == expected.environment, Shown("Environment" + i));
            }
            Assert.Equal(expected.light, Get<Light>("DirectionalLight").intensity);
            Assert.Equal(expected.health, Get<Slider>("HealthSlider").maxValue);
            // Health starts full, so the slider's value equals its maximum.
            Assert.Equal(expected.health, Get<Slider>("HealthSlider").value);
            Assert.Equal(expected.skid, Find("Car0").transform.GetChild(0).GetComponent<TrailRenderer>().material.name);
            Assert.Equal(expected.environment == 1, Shown("Dust0"));
        }
    }

    [Fact]
    public void EveryFourthLevelUnlocksACarOnceAndTheLastLevelWraps()
    {
        // Finishing level 3 unlocks car 1 and selects it, CarHide goes from 1 to 2, and the hint
        // then counts 4 levels to the next car.
        Race(level: 3, prepare: () => PlayerPrefs.SetInt("CarHide", 1));
        Do("enter Car0 FinishLine");
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarID"));
        Assert.Equal(2, PlayerPrefs.GetInt("CarHide"));
        Assert.True(StaticVariables.newCarUnlocked);
        Assert.Equal("Win 4 more levels to unlock a new Car", Text("LevelsToUnlockCarText"));

        // The unlock follows the same count, (39 + 1) / 4 = 10 as (3 + 1) / 4 = 1. Car 10 is
        // already owned, so no new car is flagged and CarID stays 0.
        Race(level: 39, prepare: () => PlayerPrefs.SetInt("Car10", 1));
        Do("enter Car0 FinishLine");
        Assert.False(StaticVariables.newCarUnlocked);
        Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
        Assert.Equal(40, PlayerPrefs.GetInt("LevelNumber"));

        Race(level: 6, prepare: () => PlayerPrefs.SetInt("Vip", 1));
        Do("enter Car0 FinishLine");
        // With Vip set, finishing level 6 pays 100 coins, against 50 for level 17 without it, and
        // the next car is one win away.
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Win 1 more levels to unlock a new Car", Text("LevelsToUnlockCarText"));

        // Level 51 wraps LevelNumber to 0 and logs no event; Restart then replays level 51 rather
        // than level 0.
        Race(level: 51);
        int events = AppsFlyer.trackedEvents.Count;
        Do("enter Car0 FinishLine");
        Assert.Equal(0, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal(events, AppsFlyer.trackedEvents.Count);
        Do("click GameManager Restart");
        Assert.Equal(51, PlayerPrefs.GetInt("LevelNumber"));
    }

    [Fact]
    public void PassLastsSevenDaysInItsMonthAndTheReminderComesBackAfterTwo()
    {
        DateTime today = DateTime.Now;
        void Menu(int boughtDay, int boughtMonth, int remindedDay, int remindedMonth) => Load("MainMenu", () =>
        {
            PlayerPrefs.SetInt("LevelNumber0", 1);
            PlayerPrefs.SetInt("Car25", 4);
            PlayerPrefs.SetInt("BuyVipDate", boughtDay);
            PlayerPrefs.SetInt("BuyVipMonth", boughtMonth);
            PlayerPrefs.SetInt("SubsDate", remindedDay);
            PlayerPrefs.SetInt("SubsMonth", remindedMonth);
        });

        // A pass bought today hides both buttons and keeps car 25's stored view count.
        Menu(today.Day, today.Month, 0, 0);
        Assert.False(Shown("VipBuyButton"));
        Assert.False(Shown("RenewSubscription"));
        Assert.Equal(4, PlayerPrefs.GetInt("Car25"));

        // A day number below 1 still counts as bought; only 0 means no pass.
        Menu(today.Day == 8 ? -1 : today.Day - 8, today.Month, 0, 0);
        // Eight days on, the pass has ended: the renewal prompt shows and car 25's count is
        // cleared.
        Assert.True(Shown("RenewSubscription"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car25"));

        // Without a pass, a reminder from three days ago shows again together with the buy button;
        // -1 replaces 0 when today is the 3rd.
        Menu(0, 0, today.Day == 3 ? -1 : today.Day - 3, today.Month);
        Assert.True(Shown("RenewSubscription"));
        Assert.True(Shown("VipBuyButton"));
        Assert.Equal(4, PlayerPrefs.GetInt("Car25"));

        // A reminder from two days ago does not come back yet.
        Menu(0, 0, today.Day - 2, today.Month);
        Assert.False(Shown("RenewSubscription"));

        // A reminder month other than the current one counts as due, and the current month is
        // written back into SubsMonth.
        Menu(0, 0, today.Day, today.Month % 12 + 1);
        Assert.True(Shown("RenewSubscription"));
        Assert.Equal(today.Month, PlayerPrefs.GetInt("SubsMonth"));
    }

    [Fact]
    public void WithoutUnityAdsAdMobServesThenTheNotAvailablePanel()
    {
        // Back from a race: the reward reaches only the scripts of the menu now loaded.
        Load("MainMenu");
        // Play, the 1.6 s switch, MainMenu and 0.2 s bring back a fresh menu before car 14 is
        // selected.
        Do("click Carselection Play", "wait 1.6", "click GameManager MainMenu", "wait 0.2", "drag CarList " + 14 / 31f);
        // Advertisement is initialized again after the scene starts. From then on, the first
        // reward request is served by AdMob and the next shows the not-available panel, so car 14
        // is unlocked once.
        Advertisement.Initialize("1234567", false);
        Assert.Contains("[AdMob] rewarded video shown", Printed("click Carselection ShowRewardedAd"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car14"));
        Do("click Carselection ShowRewardedAd");
        Assert.True(Shown("AdNotAvailablePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car14"));

        Race();
        Advertisement.Initialize("1234567", false);
        Do("hit Car0 Traffic0", "hit Car0 Traffic1", "wait 1.1", "click GameManager AdsonResume");
        // In the race, the same fallback serves one continue at half health, and the second
        // failure gets the not-available image.
        Assert.Equal(50f, Get<Slider>("HealthSlider").value);
        Do("hit Car0 Traffic0", "wait 1.1", "click GameManager AdsonResume");
        Assert.True(Shown("AdsNotAvailableImage"));

        Race(level: 3);
        Advertisement.Initialize("1234567", false);
        Do("enter Car0 FinishLine", "wait 3.1");
        // After a level that unlocks a car, Next shows an AdMob interstitial and then the unlock
        // screen, with time running at 1.
        Assert.Contains("[AdMob] interstitial shown: admob-interstitial-test", Printed("click GameManager Next"));
        Assert.True(Shown("NewCarUnlockedImage"));
        Assert.Equal(1f, UnityEngine.Time.timeScale);
    }

    [Fact]
    public void EachAdCarNeedsItsNumberOfViews()
    {
        // Pairs of car and required views; between views, the label shows how many remain.
        foreach (var (car, views) in new[] { (13, 1), (14, 2), (23, 3), (25, 4) })
        {
            Load("MainMenu");
            Do("drag CarList " + car / 31f);
            for (int view = 1; view <= views; view++)
            {
                Assert.True(Shown("UnlockButton" + car));
                Assert.False(Shown("PlayButton"));
                Do("click Carselection ShowRewardedAd");
                if (view < views)
                {
                    Assert.Equal((views - view).ToString(), Text("Car" + car + "Ads"));
                }
            }
            Assert.True(Shown("PlayButton"));
            Assert.False(Shown("Lock" + car));
        }

        // The label reads the count that the views stored, also after a return to the menu.
        Load("MainMenu", () => { PlayerPrefs.SetInt("LevelNumber0", 1); PlayerPrefs.SetInt("Car23", 1); });
        // Car 23 needs 3 views and 1 is stored, so the label reads 3 - 1 = 2.
        Assert.Equal("2", Text("Car23Ads"));
    }

    [Fact]
    public void ARaceEnteredAfterAFailureStartsClean()
    {
        // prepare runs after Load clears StaticVariables, so levelFailed really starts as true;
        // the race clears it and still counts down.
        Load("Race", () => { PlayerPrefs.SetInt("FirstTymPlay", 1); StaticVariables.levelFailed = true; });
        Do("wait 1");
        Assert.False(StaticVariables.levelFailed);
        Assert.False(Shown("LevelFailedImage"));
        Assert.Equal("3", Text("CounterText"));
    }
}
