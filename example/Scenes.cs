/*
 * Builds the three scenes the host loads by name. Register gives SceneManager one builder per
 * scene, and each builder creates objects, adds components and fills the fields the game's scripts
 * read, as serialized scene data would. Make and Add create named objects, and Add puts each
 * component on an object of its own. Set writes fields by name through reflection, reaching
 * non-public ones. Race hands the same sliders, texts, sounds, materials and touch-control
 * canvases to several scripts, so a change one script makes is seen by the others.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds each scene's objects and wires the fields that the scripts read, as Unity's scene files would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// CarCount sizes the car panels, lock images, race cars and touch-control canvases alike, and
    /// matches the Car0 to Car31 keys the host's prefs command prints. LevelCount sizes the level
    /// objects.
    /// </summary>
    const int CarCount = 32, LevelCount = 52;
    /// <summary>
    /// Shared by every ad script in both scenes, so all of them get the same application id,
    /// rewarded id and interstitial id.
    /// </summary>
    const string AdmobApp = "admob-app-test", AdmobRewarded = "admob-rewarded-test", AdmobInterstitialUnit = "admob-interstitial-test";

    public static void Register()
    {
        // These names must match those passed to SceneManager.LoadScene, such as Loading in
        // Host.Main.
        SceneManager.Register("Loading", Loading);
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("Race", Race);
    }

    static GameObject Make(string name, string tag = "Untagged", bool active = true, GameObject parent = null)
    {
        // The tag is set first and the active flag last, after parenting. With no parent, the
        // null-conditional leaves the object at the root.
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, bool active = true, GameObject parent = null) where T : Component, new()
    {
        // Each call makes a fresh object, so the component sits alone on an object of the given
        // name and can be found by that name.
        return Make(name, active: active, parent: parent).AddComponent<T>();
    }

    /// <summary>Sets a field the way Unity's loader does, private [SerializeField] ones included.</summary>
    static void Set(object target, string field, object value)
    {
        // Looks the field up on the runtime type, public or not. A name the type lacks makes
        // GetField return null, so SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void SetAds(MonoBehaviour ads, string rewardedPlacement)
    {
        // Fills one ad script's fields by the names it declares; MainMenu and Race each call this
        // for their own script.
        Set(ads, "gameId", "1234567");
        Set(ads, "testMode", true);
        Set(ads, "rewardedVidePlacement", rewardedPlacement);
        Set(ads, "AppIDAdmob", AdmobApp);
        Set(ads, "AdmobRewardedId", AdmobRewarded);
    }

    static void Loading()
    {
        // The loading script goes on its own object, and its slider, text and two link buttons
        // each go on an active object of their own.
        Loading loading = Make("Loading").AddComponent<Loading>();
        loading.loadingSlider = Add<Slider>("LoadingSlider");
        loading.loadingText = Add<Text>("LoadingText");
        loading.stickManLink = Add<Button>("StickManLink");
        loading.fruitBlasterLink = Add<Button>("FruitBlasterLink");
    }

    static void MainMenu()
    {
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.bgVolumeSlider = Add<Slider>("BgVolumeSlider");
        menu.clickVoulmeSlider = Add<Slider>("ClickVolumeSlider");
        // Both volume sliders hold 1 before any script reads them.
        menu.bgVolumeSlider.value = menu.clickVoulmeSlider.value = 1f;
        // Made inactive, like every object here built with false.
        menu.renewSubscrption = Add<Image>("RenewSubscription", false);
        menu.coins = Add<Text>("Coins");
        menu.bgSound = Add<AudioSource>("BgSound");
        // Started during the build, so this AudioSource already reports playing before any script
        // touches it.
        menu.bgSound.Play();
        menu.clickSound = Add<AudioSource>("ClickSound");
        menu.vip_BuyButton = Add<Button>("VipBuyButton");
        menu.startingCoins = 500;
        // No field holds this panel, and it is inactive, so only show with its name or a
        // GameObject argument can reach it.
        Make("SettingsPanel", active: false);

        Carselection selection = Make("Carselection").AddComponent<Carselection>();
        GameObject list = Make("CarList");
        // The ScrollRect, an Image and CarListSelection share the list object, and
        // CarListSelection reads the ScrollRect from that object.
        selection.scroll = list.AddComponent<ScrollRect>();
        list.AddComponent<Image>();
        list.AddComponent<CarListSelection>();
        // The panels are children of the list, so its child count is CarCount. A horizontal
        // position of 0.5 therefore selects panel RoundToInt(0.5 × 31) = 16.
        selection.Cars = Enumerable.Range(0, CarCount).Select(i => Make("CarPanel" + i, parent: list)).ToArray();
        // One lock image per panel, parented to it and kept in the same order.
        selection.lockImage = selection.Cars.Select((panel, i) => Add<Image>("Lock" + i, parent: panel)).ToArray();
        // Range(11, CarCount - 11) yields 11 to 31. That makes 21 inactive buttons, UnlockButton11
        // to UnlockButton31, with index 0 holding UnlockButton11.
        selection.playBtns = Enumerable.Range(11, CarCount - 11).Select(i => Add<Button>("UnlockButton" + i, false)).ToArray();
        selection.playBtn = Add<Button>("PlayButton");
        selection.lol = Add<Button>("LolButton", false);
        selection.carsUnlockText = Add<Text>("CarsUnlockText");
        // These names are what show prints when given an image that holds either sprite.
        selection.LockedBackgroundImage = new Sprite { name = "LockedBackground" };
        selection.previosImage = new Sprite { name = "Background" };
        selection.playSOund = Add<AudioSource>("PlaySound");
        foreach (int car in new[] { 14, 15, 17, 23, 25, 26, 28, 29 })
        {
            // Only these eight cars get a text, written through Set into fields named like
            // car14_adsnum.
            Set(selection, "car" + car + "_adsnum", Add<Text>("Car" + car + "Ads"));
        }
        // The banner gets the shared application id and its own banner id.
        selection.bannerView = Make("AdmobBanner").AddComponent<AdmobBanner>();
        selection.bannerView.AppIDAdmob = AdmobApp;
        selection.bannerView.bannerId = "admob-banner-test";
        selection.unityReward = Make("UnityReward").AddComponent<UnityReward>();
        SetAds(selection.unityReward, "rewardedVideo");
        // The reward script's panel starts inactive.
        selection.unityReward.AdnotShowPanel = Make("AdNotAvailablePanel", active: false);

        Make("AppsFlyer").AddComponent<StartAppsFlyer>();
        GameObject admob = Make("Admob");
        // The interstitial and rewarded scripts share one object, and each gets the shared ids.
        AdmobInterstitialNew interstitial = admob.AddComponent<AdmobInterstitialNew>();
        interstitial.AppIDAdmob = AdmobApp;
        interstitial.AdmobInterstitialId = AdmobInterstitialUnit;
        admobRewardedVideo rewarded = admob.AddComponent<admobRewardedVideo>();
        rewarded.AppIDAdmob = AdmobApp;
        rewarded.AdmobRewardedId = AdmobRewarded;
    }

    static void Race()
    {
        // CarLoader comes first, so its Start places the chosen car before the other scripts look for the Player.
        CarLoader carLoader = Make("CarLoader").AddComponent<CarLoader>();
        // Tagged SpawnPoint so it can be found by tag, and placed at x = -20.
        GameObject spawnPoint = Make("SpawnPoint", "SpawnPoint");
        spawnPoint.transform.position = new Vector3(-20f, 0f, 0f);
        spawnPoint.AddComponent<DrawGizmos>();
        // Built once, then handed to every car's Player, the GameManager and the chasing police,
        // so all of them update the same objects.
        Slider health = Add<Slider>("HealthSlider"), distance = Add<Slider>("DistanceSlider");
        Text healthText = Add<Text>("HealthText"), distanceText = Add<Text>("DistanceText");
        AudioSource hitSound = Add<AudioSource>("HitSound"), failSound = Add<AudioSource>("LevelFailSound");
        AudioSource carSound = Add<AudioSource>("CarSound"), powerUpSound = Add<AudioSource>("PowerUpSound"), skidSound = Add<AudioSource>("SkidSound");
        // Four shared materials; their names are what show prints for a trail renderer holding
        // one.
        Material grey = new Material { name = "Grey" }, yellowish = new Material { name = "Yellowish" };
        Material reddish = new Material { name = "Reddish" }, brownish = new Material { name = "Brownish" };

        LoadLevel loadLevel = Make("LevelLoader").AddComponent<LoadLevel>();
        // The five environments start active and the 52 levels inactive.
        loadLevel.Enviroments = Enumerable.Range(0, 5).Select(i => Make("Environment" + i)).ToArray();
        loadLevel.Levels = Enumerable.Range(0, LevelCount).Select(i => Make("Level" + i, active: false)).ToArray();
        loadLevel.directionalLight = Make("DirectionalLight");
        loadLevel.directionalLight.AddComponent<Light>();
        loadLevel.playerHealthSlider = health;
        // No field holds these two objects, so scripts can reach them only by tag or name.
        Make("Dust0", "DustParticles");
        Make("Dust1", "DustParticles");

        // One inactive effect object, shared by the Player script of every car.
        GameObject healthEffect = Make("HealthEffect", active: false);
        carLoader.playerHealth = health;
        carLoader.cars = new GameObject[CarCount];
        for (int i = 0; i < CarCount; i++)
        {
            // cars[i] is car i. Every car is active and tagged Player, and each moves 20 units a
            // second along its own x.
            GameObject car = carLoader.cars[i] = Make("Car" + i, "Player");
            Player player = car.AddComponent<Player>();
            car.AddComponent<AutoMoveAndRotate>().moveUnitsPerSecond.value = new Vector3(20f, 0f, 0f);
            car.AddComponent<BoxCollider>();
            car.AddComponent<Rigidbody>();
            // Each car's skid trails and damage object are its children, named with its index.
            player.leftSkid = Make("LeftSkid" + i, parent: car);
            player.leftSkid.AddComponent<TrailRenderer>();
            player.rightSkid = Make("RightSkid" + i, parent: car);
            player.rightSkid.AddComponent<TrailRenderer>();
            player.damage = Make("Damage" + i, active: false, parent: car);
            player.healthEffect = healthEffect;
            player.healthSlider = health;
            player.distanceSlider = distance;
            player.healthText = healthText;
            player.distanceText = distanceText;
            player.hitSound = hitSound;
            player.powerUpSound = powerUpSound;
            player.levelFailSOund = failSound;
            player.skidSound = skidSound;
            player.greyMaterail = grey;
            player.yellowishMaterial = yellowish;
            player.reddishMaterial = reddish;
            player.brownishMaterial = brownish;
            // Every car gets the second environment as envFarm.
            player.envFarm = loadLevel.Enviroments[1];
        }

        // One inactive canvas per car. GameManager and the instruction script receive this same
        // array.
        GameObject[] touchControls = Enumerable.Range(0, CarCount).Select(i => Make("TouchControls" + i, active: false)).ToArray();
        foreach (GameObject canvas in touchControls)
        {
            canvas.AddComponent<Canvas>();
        }
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        manager.AppIDAdmob = AdmobApp;
        manager.AdmobRewardedId = AdmobRewarded;
        manager.tckCanvas = touchControls;
        manager.canvas = Make("GameCanvas").AddComponent<Canvas>();
        manager.yellowishMaterial = yellowish;
        manager.reddishMaterial = reddish;
        manager.greyMaterail = grey;
        manager.levelFailedImage = Add<Image>("LevelFailedImage", false);
        manager.levelCompletedImage = Add<Image>("LevelCompletedImage", false);
        manager.newCarUnlocked = Add<Image>("NewCarUnlockedImage", false);
        manager.vipImage = Add<Image>("VipImage", false);
        manager.rateUs = Add<Image>("RateUsImage", false);
        manager.noAds = Add<Image>("NoAdsImage", false);
        manager.AdsnotAvailable = Add<Image>("AdsNotAvailableImage", false);
        manager.counterText = Add<Text>("CounterText");
        manager.levelNumber = Add<Text>("LevelNumberText");
        manager.coins = Add<Text>("CoinsText");
        manager.levelsToUnlockCar = Add<Text>("LevelsToUnlockCarText");
        manager.CountdownSound = Add<AudioSource>("CountdownSound");
        manager.gameSound = Add<AudioSource>("GameSound");
        manager.gameSound.Play();
        manager.carSound = carSound;
        manager.levelUpSound = Add<AudioSource>("LevelUpSound");
        manager.levelFailSound = failSound;
        manager.hitsound = hitSound;
        manager.engineRunningduring321 = Add<AudioSource>("EngineSound");
        manager.engineRunningduring321.Play();
        manager.soundClip = new AudioClip { name = "Countdown" };
        // The watch-video button is a child of the level-failed image and starts inactive.
        manager.watchVideo = Add<Button>("WatchVideoButton", false, manager.levelFailedImage.gameObject);
        manager.vip_BuyButton = Add<Button>("VipBuyButton");
        manager.unityAds = Make("UnityAds").AddComponent<UnityAds>();
        SetAds(manager.unityAds, "rewardedVideo");
        // Besides the fields SetAds fills, this script also gets regularPlacement.
        Set(manager.unityAds, "regularPlacement", "video");
        AdmobInterstitial interstitial = manager.unityAds.interstitialadd = Make("AdmobInterstitial").AddComponent<AdmobInterstitial>();
        interstitial.AppIDAdmob = AdmobApp;
        interstitial.AdmobInterstitialId = AdmobInterstitialUnit;
        // The interstitial holds the same two images as GameManager, so both scripts act on the
        // same objects.
        interstitial.newCarUnlocked = manager.newCarUnlocked;
        interstitial.levelCompletedImage = manager.levelCompletedImage;

        Intruction instruction = Make("Instruction").AddComponent<Intruction>();
        instruction.intrsPanel = Add<Image>("InstructionPanel", false);
        instruction.CarSound = carSound;
        instruction.TCKCanvas1 = touchControls;

        GameObject[] police = new GameObject[5];
        for (int i = 0; i < police.Length; i++)
        {
            police[i] = Make("Police" + i, "Police");
            // The police start at x = -40, -60, -80, -100 and -120. Their AutoMoveAndRotate is
            // added disabled, and each gets a playing AudioSource and a child tagged Lights.
            police[i].transform.position = new Vector3(-40f - 20f * i, 0f, 0f);
            police[i].AddComponent<AutoMoveAndRotate>().enabled = false;
            police[i].AddComponent<BoxCollider>();
            police[i].AddComponent<Rigidbody>();
            police[i].AddComponent<AudioSource>().Play();
            Make("PoliceLights" + i, "Lights", parent: police[i]);
        }
        // The first two police cars get FollowPlayerPolice, with the shared health slider, health
        // text and sounds.
        for (int i = 0; i < 2; i++)
        {
            FollowPlayerPolice chase = police[i].AddComponent<FollowPlayerPolice>();
            chase.speed = 25f;
            chase.sensitivity = 1f;
            chase.countCollision = 2;
            chase.hitSound = hitSound;
            chase.levelFailSOund = failSound;
            chase.healthSlider = health;
            chase.healthText = healthText;
        }
        // Police 2 heads for the Player-tagged car, police 3 is moved ahead to x = 400 and drives
        // along -x, and police 4 drives along +x, all at speed 25.
        police[2].AddComponent<PoliceCar>().speed = 25f;
        police[3].AddComponent<PoliceCarFrontAttack>().speed = 25f;
        police[3].transform.position = new Vector3(400f, 0f, 0f);
        police[4].AddComponent<PoliceStraightMove>().speed = 25f;
        for (int i = 0; i < 2; i++)
        {
            GameObject traffic = Make("Traffic" + i, "Enemies");
            // Traffic sits at (60, 0, 3) and (120, 0, -3) and moves along x at 10 units a second.
            traffic.transform.position = new Vector3(60f + 60f * i, 0f, 3f - 6f * i);
            traffic.AddComponent<AutoMoveAndRotate>().moveUnitsPerSecond.value = new Vector3(10f, 0f, 0f);
            traffic.AddComponent<BoxCollider>();
        }
        GameObject obstacle = Make("MovingObstacle", "MovingObjects");
        obstacle.transform.position = new Vector3(150f, 0f, 0f);
        // The obstacle at x = 150 moves along z at 5 units a second.
        obstacle.AddComponent<AutoMoveAndRotate>().moveUnitsPerSecond.value = new Vector3(0f, 0f, 5f);
        obstacle.AddComponent<BoxCollider>();
        for (int i = 0; i < 3; i++)
        {
            Make("PowerUp" + i, "PowerUp").AddComponent<BoxCollider>();
        }
        GameObject finishLine = Make("FinishLine", "FinishLine");
        finishLine.transform.position = new Vector3(300f, 0f, 0f);
        // The finish line is at x = 300, and Finish shares the distance text with every car's
        // Player.
        finishLine.AddComponent<Finish>().distanceText = distanceText;
        finishLine.AddComponent<BoxCollider>();
        Make("FrontWall", "FrontWall");
        Make("Nos", "Nos").AddComponent<AudioSource>();

        GameObject level = Make("Level", "Level");
        // Stopcars holds the same five police objects built above.
        level.AddComponent<Stopcars>().policeCars = police;
        level.AddComponent<StopTrafficCars>();

        GameObject mainCamera = Make("MainCamera", "MainCamera");
        mainCamera.AddComponent<Camera>();
        SmoothFollow follow = mainCamera.AddComponent<SmoothFollow>();
        // Added disabled. It targets the car whose index PlayerPrefs holds under CarID, which is 0
        // when the key was never set. The stored value must lie in 0 to 31, or the array lookup
        // throws.
        follow.enabled = false;
        follow.target = carLoader.cars[PlayerPrefs.GetInt("CarID")].transform;
        mainCamera.AddComponent<Dragging>();
        GameObject barrier = Make("SideBarrier");
        // DetectCollision gets the main camera object.
        barrier.AddComponent<DetectCollision>().mainCamera = mainCamera;
        barrier.AddComponent<BoxCollider>();

        HelicoterController backup = Make("HelicopterController").AddComponent<HelicoterController>();
        backup.backUpCalling = Add<AudioSource>("BackupCalling");
        // The helicopter starts inactive, with an Animator on a child object.
        backup.helicopter = Make("Helicopter", active: false);
        Add<Animator>("HelicopterBody", parent: backup.helicopter);

        CameraSwitch cameraSwitch = Make("CameraSwitch").AddComponent<CameraSwitch>();
        // ChaseCamera starts active and TopCamera inactive, and they sit in that order in objects.
        cameraSwitch.objects = new[] { Add<Camera>("ChaseCamera").gameObject, Add<Camera>("TopCamera", false).gameObject };
        cameraSwitch.text = Add<Text>("CameraName");
        // The TextMeshPro label and AdjustTimeScale share one object.
        Add<TextMeshProUGUI>("TimeScale").gameObject.AddComponent<AdjustTimeScale>();
        Add<LevelReset>("LevelResetButton");
        GameObject sceneLoader = Make("SceneLoader");
        sceneLoader.AddComponent<SceneAndURLLoader>();
        // PauseMenu sits on a child of the scene loader object.
        Add<PauseMenu>("PauseMenu", parent: sceneLoader);
        // Physics here is a component with a speed field; it gets speed 5 and a Rigidbody on the
        // same object.
        Physics mover = Make("Mover").AddComponent<Physics>();
        mover.speed = 5f;
        mover.gameObject.AddComponent<Rigidbody>();
    }
}
