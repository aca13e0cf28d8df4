/*
 * Checks the Race scene: level setup, the countdown, steering, damage and healing, police, failure
 * and continue, completion and its rewards, and a few helper scripts. Most tests start with Race,
 * which loads the scene with a level, a car and the tutorial flag. Race then waits 4.7 s, which
 * covers the 0.7 s start, the 3 s count and the 1 s "Go". Hits, trigger entries, touches and
 * clicks go through Do as commands. State is read back from UI objects, components, PlayerPrefs
 * and StaticVariables. Health and Car look up the slider and car 0 again on each use.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;
using static Play;

/// <summary>Jobs 9 to 22: the Race scene and the editor-only scripts.</summary>
public class RaceTests
{
    static float Health => Get<Slider>("HealthSlider").value;

    static Transform Car => Find("Car0").transform;

    [Fact]
    public void LevelSetupPlacesTheChosenCarInItsEnvironment()
    {
        // At level 5 with car 3, only the chosen car is spawned, near x = -20, in environment 1
        // together with that level's object.
        Load("Race", () => { PlayerPrefs.SetInt("LevelNumber", 5); PlayerPrefs.SetInt("CarID", 3); });
        Assert.True(Shown("Car3"));
        Assert.False(Shown("Car0"));
        // The value -20 matches the spawn point's gizmo position that is checked in
        // EditorGizmoAndRampAsset.
        Assert.InRange(Find("Car3").transform.position.x, -20f, -19f);
        Assert.True(Shown("Environment1") && !Shown("Environment0") && Shown("Level5"));
        Assert.Equal(1f, Get<Light>("DirectionalLight").intensity);
        Assert.Equal(100f, Get<Slider>("HealthSlider").maxValue);
        // The skid trail is the car's first child; environment 1 gives it the Yellowish material
        // and also shows dust.
        Assert.Equal("Yellowish", Find("Car3").transform.GetChild(0).GetComponent<TrailRenderer>().material.name);
        Assert.True(Shown("Dust0"));
        Assert.Equal("320m", Text("DistanceText"));
    }

    [Fact]
    public void CountdownFreezesTimeThenStartsTheRace()
    {
        // FirstTymPlay 1 skips the tutorial and Vip 1 hides the buy button, so the plain countdown
        // can be timed.
        Load("Race", () => { PlayerPrefs.SetInt("FirstTymPlay", 1); PlayerPrefs.SetInt("Vip", 1); });
        Assert.Equal("Level 1", Text("LevelNumberText"));
        Assert.False(Shown("VipBuyButton"));
        float x = Car.position.x;
        Do("wait 0.7");
        Assert.Equal("3", Text("CounterText"));
        // The count runs with timeScale 0, and the car's x is still unchanged at "Go".
        Assert.Equal(0f, UnityEngine.Time.timeScale);
        Assert.True(Get<AudioSource>("CountdownSound").isPlaying);
        Do("wait 3");
        Assert.Equal("Go", Text("CounterText"));
        Assert.Equal(x, Car.position.x);
        Do("wait 1");
        // One second after "Go", the counter is gone, time runs at 1, and the touch controls and
        // the engine sound are on.
        Assert.False(Shown("CounterText"));
        Assert.Equal(1f, UnityEngine.Time.timeScale);
        Assert.True(Shown("TouchControls0"));
        Assert.True(Get<AudioSource>("CarSound").isPlaying);
        Assert.True(StaticVariables.started);
    }

    [Fact]
    public void FirstRaceShowsTheTutorialForEightSeconds()
    {
        // tutorial: true stores FirstTymPlay 0, which brings up the instruction panel.
        Race(tutorial: true);
        Do("wait 0.6");
        Assert.True(Shown("InstructionPanel"));
        // While the panel is up, the player, the traffic, the moving obstacle and the touch
        // controls are off; 8 s later each of them is back.
        Assert.False(Get<Player>("Car0").enabled);
        Assert.False(Get<AutoMoveAndRotate>("Traffic0").enabled);
        Assert.False(Get<AutoMoveAndRotate>("MovingObstacle").enabled);
        Assert.False(Shown("TouchControls0"));
        Do("wait 8");
        Assert.False(Shown("InstructionPanel"));
        Assert.True(Get<Player>("Car0").enabled && Get<AutoMoveAndRotate>("Car0").enabled);
        Assert.True(Get<AutoMoveAndRotate>("Traffic0").enabled);
        Assert.True(Shown("TouchControls0"));
    }

    [Fact]
    public void SwipesAndJoystickSteerAndTheBarrierBlocksRight()
    {
        Race();
        float z = Car.position.z;
        // A touch runs from its first point to its second. Swiping down from y 100 to 50 moves the
        // car 6 units along -z, and swiping back up leaves it at z - 2, so that swipe moved it 4
        // units.
        Do("touch 100 100 100 50");
        Assert.Equal(z - 6f, Car.position.z, 3);
        Do("touch 100 50 100 100");
        Assert.Equal(z - 2f, Car.position.z, 3);

        // The car drives on at 20 units a second over the three frames of a swipe.
        float x = Car.position.x;
        Do("touch 100 100 50 100");
        // A left swipe shifts x by -3, and driving at 20 units/s for three frames of 0.02 s adds
        // 1.2, which gives x - 3 + 1.2.
        Assert.Equal(x - 3f + 1.2f, Car.position.x, 3);
        Do("enter Car0 SideBarrier");
        x = Car.position.x;
        // Inside the side barrier, a right swipe adds only the 1.2 of forward drive; after the car
        // leaves the barrier, the full +3 comes back.
        Do("touch 50 100 100 100");
        Assert.Equal(x + 1.2f, Car.position.x, 3);
        Do("exit Car0 SideBarrier");
        x = Car.position.x;
        Do("touch 50 100 100 100");
        Assert.Equal(x + 3f + 1.2f, Car.position.x, 3);

        Do("click Car0 PlayerRotation 0 1");
        // Each PlayerRotation press with arguments 0 1 moves the car along z, and the second press
        // ends at exactly z = 25.
        Assert.Equal(z + 13f, Car.position.z, 3);
        Do("click Car0 PlayerRotation 0 1");
        Assert.Equal(25f, Car.position.z);
    }

    [Fact]
    public void TrafficHitsHurtPowerUpsHealTwiceAndDistanceCountsDown()
    {
        Race();
        Do("wait 1");
        // After one second of driving, the distance shown has dropped below 300.
        Assert.True(float.Parse(Text("DistanceText").TrimEnd('m')) < 300f);

        Do("hit Car0 Traffic0");
        // With a maximum of 100 at level 0, one traffic hit costs 50, and the car that was hit
        // turns at 50 degrees a second.
        Assert.Equal(50f, Health);
        Assert.Equal("50%", Text("HealthText"));
        Assert.True(Shown("Damage0"));
        Assert.Equal(50f, Get<AutoMoveAndRotate>("Traffic0").rotateDegreesPerSecond.value.y);
        // A power-up refills health to full within 0.5 s, and then it and the damage effect
        // disappear.
        Do("enter Car0 PowerUp0", "wait 0.5");
        Assert.Equal(100f, Health);
        Assert.Equal("100%", Text("HealthText"));
        Assert.False(Shown("PowerUp0") || Shown("Damage0"));
        Do("hit Car0 Traffic0", "enter Car0 PowerUp1", "wait 0.5");
        // The second power-up heals again, but the third leaves health at 50.
        Assert.Equal(100f, Health);
        Do("hit Car0 Traffic0", "enter Car0 PowerUp2", "wait 0.5");
        Assert.Equal(50f, Health);

        // The last hit takes health to zero: the level fails, the car that hit is removed, the
        // other traffic stops and the player's collider turns off.
        Do("hit Car0 Traffic0");
        Assert.Equal("0", Text("HealthText"));
        Assert.True(StaticVariables.levelFailed);
        Assert.False(Shown("Traffic0"));
        Assert.False(Get<AutoMoveAndRotate>("Traffic1").enabled);
        Assert.False(Get<BoxCollider>("Car0").enabled);
    }

    [Fact]
    public void PoliceChaseHitAndHandOverToTheDriveOff()
    {
        // Level 3 has police, and after one second Police0 is closer to the car than at the start.
        Race(level: 3);
        float gap = Vector3.Distance(Find("Police0").transform.position, Car.position);
        Do("wait 1");
        Assert.True(Vector3.Distance(Find("Police0").transform.position, Car.position) < gap);

        Do("hit Car0 Police0");
        // The first police hit costs nothing. The second costs 50 and moves Police0 from
        // FollowPlayerPolice to AutoMoveAndRotate.
        Assert.Equal(100f, Health);
        Assert.True(Get<FollowPlayerPolice>("Police0").enabled);
        Do("hit Car0 Police0");
        Assert.Equal(50f, Health);
        Assert.False(Get<FollowPlayerPolice>("Police0").enabled);
        Assert.True(Get<AutoMoveAndRotate>("Police0").enabled);

        // A hit from a second police car takes the last 50 and disables that car's collider.
        Do("hit Car0 Police1");
        Assert.Equal("0", Text("HealthText"));
        Assert.True(StaticVariables.levelFailed);
        Assert.False(Get<BoxCollider>("Police1").enabled);
    }

    [Fact]
    public void FailedLevelFreezesAndContinuesOnceByVideo()
    {
        Race();
        // Two traffic hits empty the 100 health. 1.1 s later the failed screen shows with time
        // frozen, and the traffic and the police sound are off.
        Do("hit Car0 Traffic0", "hit Car0 Traffic1", "wait 1.1");
        Assert.True(Shown("LevelFailedImage") && Shown("WatchVideoButton"));
        Assert.Equal(0f, UnityEngine.Time.timeScale);
        Assert.False(Get<AutoMoveAndRotate>("Traffic0").enabled);
        Assert.False(Get<AudioSource>("Police0").enabled);

        // The continue video restores half the health and resumes time and traffic. It keeps the
        // car's collider off, and 0.8 s later the collider is on again.
        Assert.Contains("[Unity Ads] test ad shown: rewardedVideo", Printed("click GameManager AdsonResume"));
        Assert.Equal(50f, Health);
        Assert.Equal(1f, UnityEngine.Time.timeScale);
        Assert.False(Shown("LevelFailedImage"));
        Assert.True(Get<AutoMoveAndRotate>("Traffic0").enabled);
        Assert.False(Get<BoxCollider>("Car0").enabled);
        Do("wait 0.8");
        Assert.True(Get<BoxCollider>("Car0").enabled);

        // A second failure in the same race shows no video button, so the continue works once;
        // Restart resets health to 100.
        Do("hit Car0 Traffic0", "wait 1.1");
        Assert.True(Shown("LevelFailedImage"));
        Assert.False(Shown("WatchVideoButton"));
        Do("click GameManager Restart", "wait 0.1");
        Assert.False(Shown("LevelFailedImage"));
        Assert.Equal(100f, Health);
        Do("click GameManager MainMenu", "wait 0.2");
        Assert.Equal("MainMenu", ActiveScene);
    }

    [Fact]
    public void CompletedLevelRunsTheNitroPaysAndShowsTheEndScreen()
    {
        // Level 17 is completed by entering the finish line: the nitro shows, the front wall goes,
        // the camera follows, 50 coins are paid and LevelNumber becomes 18.
        Race(level: 17);
        Do("enter Car0 FinishLine");
        Assert.True(Shown("Nos") && !Shown("FrontWall"));
        Assert.True(Get<SmoothFollow>("MainCamera").enabled);
        Assert.Equal("50", Text("CoinsText"));
        Assert.Equal(18, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal("af_level_achieved", LastEvent);
        // The four police scripts checked here are switched off, Police2 is pushed along x at 50
        // units/s, and the lights are hidden.
        Assert.False(Get<FollowPlayerPolice>("Police0").enabled || Get<PoliceCar>("Police2").enabled);
        Assert.False(Get<PoliceCarFrontAttack>("Police3").enabled || Get<PoliceStraightMove>("Police4").enabled);
        Assert.Equal(50f, Get<AutoMoveAndRotate>("Police2").moveUnitsPerSecond.value.x);
        Assert.False(Shown("PoliceLights0"));

        Do("wait 1");
        // One second later, the camera's x matches the car's, and the end screen does not appear
        // until 3.1 s in total.
        Assert.Equal(Car.position.x, Find("MainCamera").transform.position.x, 3);
        Assert.False(Shown("LevelCompletedImage"));
        Do("wait 2.1");
        Assert.True(Shown("LevelCompletedImage") && Shown("RateUsImage"));
        // The rate prompt is shown but the VIP and no-ads offers are not; opening the link logs
        // af_rate.
        Assert.False(Shown("VipImage") || Shown("NoAdsImage"));
        Do("click GameManager OpenUrl https://example.org");
        Assert.Equal("af_rate", LastEvent);
    }

    [Fact]
    public void AfterTheLevelAnAdLeadsToTheNextRaceOrTheNewCar()
    {
        Race();
        Do("enter Car0 FinishLine", "wait 3.1");
        // Next plays a video ad, and 0.02 s later the race of the stored next level, "Level 2", is
        // running.
        Assert.Contains("[Unity Ads] test ad shown: video", Printed("click GameManager Next", "wait 0.02"));
        Assert.Equal("Level 2", Text("LevelNumberText"));

        Race(level: 3);
        // Finishing level 3 unlocks a car, so Next shows the unlock screen instead of the next
        // race; Collect returns to the menu with car 1's lock gone.
        Do("enter Car0 FinishLine", "wait 3.1", "click GameManager Next");
        Assert.True(Shown("NewCarUnlockedImage"));
        Assert.False(Shown("LevelCompletedImage"));
        Assert.Equal("af_achievement_unlocked", LastEvent);
        Do("click GameManager Collect", "wait 0.2");
        Assert.Equal("MainMenu", ActiveScene);
        Assert.False(Shown("Lock1"));
    }

    [Fact]
    public void HelicopterBacksUpFromLevelTen()
    {
        // Level 9 shows as the tenth level, since level 0 reads "Level 1". After 5 s the backup
        // call sounds, and the helicopter appears by 8 s.
        Race(level: 9);
        Do("wait 5");
        Assert.True(Get<AudioSource>("BackupCalling").isPlaying);
        Assert.False(Shown("Helicopter"));
        Do("wait 3");
        Assert.True(Shown("Helicopter"));
        Animator animator = Get<Animator>("HelicopterBody");
        Assert.True(animator.enabled);
        // The body animator is off 2 s after the helicopter appears and on again 6.5 s later;
        // reaching the finish line removes the helicopter.
        Do("wait 2");
        Assert.False(animator.enabled);
        Do("wait 6.5");
        Assert.True(animator.enabled);
        Do("enter Car0 FinishLine");
        Assert.False(Shown("Helicopter"));
    }

    [Fact]
    public void CameraSwitchResetAndSceneLoaderWork()
    {
        Race();
        // NextCamera swaps the chase camera for the top one and writes the camera's name into the
        // label.
        Do("click CameraSwitch NextCamera");
        Assert.True(Shown("TopCamera") && !Shown("ChaseCamera"));
        Assert.Equal("TopCamera", Text("CameraName"));

        GameObject before = Find("Car0");
        // The reset reloads Race, so Car0 is a new object.
        Do("click LevelResetButton OnPointerClick");
        Assert.NotSame(before, Find("Car0"));
        Assert.Equal("Race", ActiveScene);

        Assert.Contains("open https://example.org", Printed("click SceneLoader LoadURL https://example.org"));
        // Time is frozen first, to check that SceneLoad sets it back to 1.
        UnityEngine.Time.timeScale = 0f;
        Do("click SceneLoader SceneLoad MainMenu");
        Assert.Equal(1f, UnityEngine.Time.timeScale);
        Assert.Equal("MainMenu", ActiveScene);
    }

    [Fact]
    public void MouseWheelScalesTimeUntilQuit()
    {
        Race();
        // One wheel step down takes the time scale from 1 to 0.9, and fixedDeltaTime follows as
        // 0.02 × 0.9 = 0.018; quitting restores 1 and 0.02.
        Do("wheel -1");
        Assert.Equal(0.9f, UnityEngine.Time.timeScale, 4);
        Assert.Equal(0.018f, UnityEngine.Time.fixedDeltaTime, 4);
        Assert.Equal("Time Scale : 0.9", Get<TMPro.TextMeshProUGUI>("TimeScale").text);
        Host.Quit();
        Assert.Equal(1f, UnityEngine.Time.timeScale);
        Assert.Equal(0.02f, UnityEngine.Time.fixedDeltaTime);
    }

    [Fact]
    public void MoverKeepsItsSpeed()
    {
        Race();
        float x = Find("Mover").transform.position.x;
        Do("wait 1");
        // Mover covers 5 units in one second, checked to two decimals.
        Assert.Equal(x + 5f, Find("Mover").transform.position.x, 2);
    }

    [Fact]
    public void EditorGizmoAndRampAsset()
    {
        Load("Race");
        // Calling OnDrawGizmosSelected prints the cube it draws: 15 units on each side, at (-20,
        // 0, 0), in half-transparent red.
        Assert.Contains("[Gizmos] cube (15, 15, 15) at (-20, 0, 0) in RGBA(1, 0, 0, 0.5)", Printed("click SpawnPoint OnDrawGizmosSelected"));

        Assert.NotNull(typeof(RampAsset).GetCustomAttribute<CreateAssetMenuAttribute>());
        // A new RampAsset starts with size 16, overwriting on and a gradient set.
        RampAsset ramp = ScriptableObject.CreateInstance<RampAsset>();
        Assert.Equal(16, ramp.size);
        Assert.True(ramp.overwriteExisting);
        Assert.NotNull(ramp.gradient);
    }
}
