// The game's one scene, laid out in code as the editor would have saved it: every object, tag,
// component and inspector value the scripts use, prefabs kept out of the scene, blank art.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build fills Menu, so Menu stays null until Build has run, and the "menu" command in Program
/// needs Build to have run first.
/// </summary>
public static class GameScene
{
    /// <summary>The main menu panel's buttons, by name: their onClick lists as the editor wires them.</summary>
    public static Dictionary<string, Action> Menu;

    static readonly string[] CharacterNames = { "Howdy", "Oii", "Heeha", "Sheesha", "Cowboy", "Cowgirl", "Clown", "Dancer", "Hero", "Villan", "King", "Queen" };

    /// <summary>
    /// Parents the object before setting localPosition, so x, y and z are offsets from the parent;
    /// with no parent they are world coordinates. For example, LeftFence at (-5.5, 1, 50) sits
    /// relative to RoadPatch.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null)
            go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// The size is in the object's local units; trigger true gives an overlap-only volume and false
    /// gives a solid one.
    /// </summary>
    static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(x, y, z);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Returns the same behaviour it switched off, so a call can wrap AddComponent and keep
    /// assigning fields, as in Off(AddComponent&lt;PlayerMove&gt;()).gameOverMenu.
    /// </summary>
    static T Off<T>(T behaviour) where T : Behaviour
    {
        behaviour.enabled = false;
        return behaviour;
    }

    /// <summary>
    /// Deactivates the object and returns it, so Hidden can wrap Make inline and the panel starts
    /// hidden.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Puts the Text on a new untagged child of parent rather than on parent itself.
    /// </summary>
    static Text Label(string name, GameObject parent)
    {
        return Make(name, "Untagged", parent).AddComponent<Text>();
    }

    /// <summary>A runner: movement off as on the menu mark, and six child parts (a mount becomes the seventh).</summary>
    static GameObject Runner(string name, GameObject gameOverMenu, float x, float z)
    {
        // Every runner, the twelve templates and the scene runner alike, gets the "Player" tag.
        GameObject runner = Make(name, "Player", null, x, 0, z);
        // Plays "Idle" straight away, so a runner starts in that state before any script runs.
        runner.AddComponent<Animator>().Play("Idle");
        runner.AddComponent<Animation>();
        runner.AddComponent<Rigidbody>();
        // A solid box of 1 x 3.5 x 1 gives the runner its standing volume.
        Box(runner, 1, 3.5f, 1, false);
        runner.AddComponent<CharacterController>();
        // PlayerMove starts off but already holds the game-over panel it will need once a run
        // switches it on.
        Off(runner.AddComponent<PlayerMove>()).gameOverMenu = gameOverMenu;
        Off(runner.AddComponent<Swipe4>());
        Off(runner.AddComponent<ButtonsControl>());
        Off(runner.AddComponent<RayCastMovement>());
        runner.AddComponent<preciseLaneSwitching>();
        // PlayerController's player field points back at the runner that carries it.
        runner.AddComponent<PlayerController>().player = runner;
        // The six parts are empty children with no components.
        foreach (string part in new[] { "Body", "Head", "Hat", "LeftHand", "RightHand", "Boots" })
            Make(part, "Untagged", runner);
        return runner;
    }

    /// <summary>
    /// Places the template at height y on the origin and gives it a single box collider of bx x by
    /// x bz.
    /// </summary>
    static GameObject Prefab(string name, string tag, float y, float bx, float by, float bz, bool trigger)
    {
        GameObject go = Make(name, tag, null, 0, y, 0);
        Box(go, bx, by, bz, trigger);
        return go;
    }

    /// <summary>
    /// Lays the scene; Host.Load then wakes it. The splash shows over the main menu, in the state
    /// that PauseMenu.pMainMenu leaves: PauseMenu, GameView, SpawnObstacles and smooth_follow off.
    /// </summary>
    public static void Build()
    {
        // UI panels.
        GameObject canvas = Make("Canvas");
        // The splash is the only canvas panel that Build creates active besides FadePanel,
        // MainMenu and the two utility objects; the others are wrapped in Hidden.
        GameObject splash = Make("SplashScreen", "Untagged", canvas);
        Image logo = Make("Logo", "Untagged", splash).AddComponent<Image>();
        GameObject fadePanel = Make("FadePanel", "Untagged", canvas);
        // Alpha 1 makes the fade panel fully opaque black at start.
        fadePanel.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        GameObject mainMenuPanel = Make("MainMenu", "Untagged", canvas);
        GameObject selection = Hidden(Make("CharacterSelection", "Untagged", canvas));
        Text characterName = Label("CharacterName", selection);
        GameObject buy = Make("BuyButton", "Untagged", selection);
        // The buy-coins prompt and the back button start hidden inside the selection panel, which
        // is hidden itself.
        GameObject buyCoins = Hidden(Make("BuyCoinsPrompt", "Untagged", selection));
        GameObject home = Make("HomeButton", "Untagged", selection);
        GameObject back = Hidden(Make("BackButton", "Untagged", selection));
        GameObject store = Hidden(Make("Store", "Untagged", canvas));
        GameObject gameModes = Hidden(Make("GameModes", "Untagged", canvas));
        // GameView and GameOverMenu carry their own tags, while the other panels stay Untagged.
        GameObject gameView = Hidden(Make("GameView", "GameViewMenu", canvas));
        GameObject pauseMenu = Hidden(Make("PauseMenu", "Untagged", canvas));
        GameObject gameOverMenu = Hidden(Make("GameOverMenu", "GameOverMenu", canvas));
        // CounterText lives under Counter, so hiding Counter also hides the countdown text.
        GameObject counter = Hidden(Make("Counter", "Untagged", canvas));
        Text counterText = Label("CounterText", counter);
        Make("FPS", "Untagged", canvas).AddComponent<FramesPerSecond>();
        Make("TestGUI", "Untagged", canvas).AddComponent<TestGUI>();

        // Prefabs.
        GameObject coin = Prefab("Coin", "coins", 0.5f, 1, 1, 1, true);
        // Key and coin are triggers, so the runner passes through them; obstacles are solid.
        GameObject key = Prefab("Key", "Key", 1, 1, 1, 1, true);
        key.AddComponent<KeyCollisionDetection>();
        GameObject obstacle = Prefab("Obstacle", "obstacles", 1, 2, 2, 1, false);
        obstacle.AddComponent<ObstacleHitting>();
        // The container is 6 deep, so the wall at local z -3 sits on its back face (half of 6 is
        // 3); the wall is 2.5 x 3 like the container's face and 0.5 thick.
        GameObject container = Prefab("Container", "Container", 1.5f, 2.5f, 3, 6, false);
        Box(Make("ContainerWall", "ContainerWall", container, 0, 0, -3), 2.5f, 3, 0.5f, false);
        GameObject pillar = Prefab("Pillar", "Pillar", 2, 1.5f, 4, 1.5f, false);
        // The horse template is tagged "Bike" and is a trigger.
        GameObject horse = Prefab("Horse", "Bike", 1, 1.5f, 2, 2, true);
        horse.AddComponent<Animator>();
        // The fences run at x -5.5 and 7.5 and are 100 long, centred on z 50, so each patch covers
        // z 0 to 100, which matches GeneratorScript's patchLength of 100.
        GameObject patch = Make("RoadPatch", "patch");
        Box(Make("LeftFence", "fence", patch, -5.5f, 1, 50), 0.5f, 2, 100, false);
        Box(Make("RightFence", "fence", patch, 7.5f, 1, 50), 0.5f, 2, 100, false);
        // Twelve runner templates, Player1 to Player12, all at the origin; CharacterCreation
        // receives them as players.
        GameObject[] players = new GameObject[12];
        for (int i = 0; i < 12; i++)
            players[i] = Runner("Player" + (i + 1), gameOverMenu, 0, 0);
        // Each template is handed to Host.MakePrefab only after its colliders, components and
        // children are added.
        foreach (GameObject prefab in new[] { coin, key, obstacle, container, pillar, horse, patch })
            Host.MakePrefab(prefab);
        foreach (GameObject prefab in players)
            Host.MakePrefab(prefab);

        // Marks.
        GameObject characterMark = Make("MainMenuCharacterPosition", "Untagged", null, 0.8f, 0, 0);
        GameObject cameraMark = Make("MainMenuCameraPosition", "Untagged", null, 0.8f, 5, -10);
        // MainMenu moves the camera toward this marker for the selection view, and
        // CharacterCreation's glide back starts here; the Characters object stands further along x
        // at 20.
        GameObject startMarker = Make("CameraStartMarker", "Untagged", null, 15, 3, -5);

        // Managers.
        GameObject soundManagerObject = Make("SoundManager", "SoundManager");
        SoundManager sound = soundManagerObject.AddComponent<SoundManager>();
        // Two AudioSources on the same object become the main and secondary channels; Show reports
        // both.
        sound.mainAudioSource = soundManagerObject.AddComponent<AudioSource>();
        sound.secondaryAudioSource = soundManagerObject.AddComponent<AudioSource>();
        // Clips carry only a name, which Show prints for whatever clip is playing.
        sound.mainMenu = new AudioClip("MainMenu");
        sound.policeActivation = new AudioClip("PoliceActivation");
        sound.gamePlay = new AudioClip("GamePlay");
        sound.gameOver = new AudioClip("GameOver");
        sound.bikeRide = new AudioClip("HorseRide");
        sound.splashScreen = new AudioClip("SplashScreen");
        sound.buttonPress = new AudioClip("ButtonPress");
        sound.playerHit = new AudioClip("PlayerHit");
        sound.bikeHit = new AudioClip("HorseHit");
        sound.jump = new AudioClip("Jump");
        sound.changeLane = new AudioClip("ChangeLane");
        sound.collectCigar = new AudioClip("CollectCigar");

        // A single id, so LeaderboardManager's board 1 maps to index 0 and a higher board number
        // would be out of range.
        Make("LeaderboardManager", "LeaderboardManager").AddComponent<LeaderboardManager>().leaderboardIDs = new[] { "leaderboard.highscore" };

        AdsManager ads = Make("AdsManager", "AdsManager").AddComponent<AdsManager>();
        ads.unityAdsIDAndroid = "unity-ads-android";
        ads.unityAdsIDIOS = "unity-ads-ios";
        ads.bannerAndroidID = "admob-banner-android";
        ads.bannerIOSID = "admob-banner-ios";
        ads.interstitialAndroidID = "admob-interstitial-android";
        ads.interstitialIOSID = "admob-interstitial-ios";

        FBManager fb = Make("FBManager").AddComponent<FBManager>();
        fb.androidStorePath = "com.example.runner";
        fb.gameTitle = "Runner";
        fb.gameCaption = "Run down the street";
        fb.gameDescription = "Dodge the traffic, grab the cigars.";
        fb.gameIconImageURL = "https://example.com/icon.png";

        GameObject splashController = Make("SplashController");
        SplashControllerScript splashScript = splashController.AddComponent<SplashControllerScript>();
        splashScript.splashScreen = splash;
        splashScript.logoImage = logo;
        // Ten animation frames, named Logo0 to Logo9.
        splashScript.logoFrames = new Sprite[10];
        for (int i = 0; i < 10; i++)
            splashScript.logoFrames[i] = new Sprite("Logo" + i);
        splashScript.fadePanel = fadePanel;
        splashScript.soundManager = soundManagerObject;
        splashScript.splashAudioSource = splashController.AddComponent<AudioSource>();
        // The splash source uses the same clip object as the SoundManager's splashScreen field.
        splashScript.splashAudioSource.clip = sound.splashScreen;

        // The runner on its menu mark, the lane cubes and the camera.
        GameObject player = Runner("Player", gameOverMenu, 0.8f, 0);
        // The three lane cubes sit at x -2.54, 0.75 and 4.4, all inside the fence span of -5.5 to
        // 7.5.
        Make("LeftCube", "LeftCube", null, -2.54f, 0.18f, 0);
        Make("RightCube", "RightCube", null, 4.4f, 0.18f, 0);
        Make("CenterCube", "CenterCube", null, 0.75f, 0.18f, 0);
        GameObject obstacleDestroyer = Make("ObstacleDestroyer", "ObstacleDestroyer");
        obstacleDestroyer.AddComponent<ObstaclesDestroyer>();
        // The MainCamera tag makes this the object behind Camera.main in MainMenu and Show.
        GameObject cam = Make("Main Camera", "MainCamera", null, 0.8f, 5, -10);
        cam.AddComponent<Camera>();
        // Following stays off on the menu; the Play entry switches it on.
        smooth_follow follow = Off(cam.AddComponent<smooth_follow>());
        // Show reports whether this effect is on.
        Off(cam.AddComponent<OldFilmEffect>());

        // Menu scenery.
        GameObject policeCar = Make("PoliceCar", "Untagged", null, -4, 0, 10);
        policeCar.AddComponent<Animator>();
        LeftPolice leftPolice = policeCar.AddComponent<LeftPolice>();
        // The car's mark copies its start (-4, 0, 10), and its end point is 30 further along z.
        leftPolice.carMainMenuPosition = Make("PoliceCarMark", "Untagged", null, -4, 0, 10).transform;
        leftPolice.carLeftEndPosition = Make("PoliceCarEnd", "Untagged", null, -4, 0, 40).transform;
        leftPolice.speed = 5;
        GameObject policeMan = Make("PoliceMan", "Untagged", null, -3, 0, 12);
        PoliceManChase chase = policeMan.AddComponent<PoliceManChase>();
        chase.player = player;
        chase.policeMan = policeMan;
        // The policeman shares the car's end transform instead of having a marker of his own.
        chase.mainPoliceEndPosition = leftPolice.carLeftEndPosition;

        GameObject farmers = Make("Farmers");
        FarmerAndWheelBarrow farmerScript = farmers.AddComponent<FarmerAndWheelBarrow>();
        // These three figures are only tagged; the farmer script holds just their marks below.
        Make("FarmerAndWheel", "FarmerAndWheel", null, 6, 0, 8).AddComponent<Animator>();
        Make("FarmerWifeBrown", "FarmerWifeBrownInWhite", null, 7, 0, 10).AddComponent<Animator>();
        Make("WranglerWhite", "FarmerWranglerWhiteInMenu", null, 8, 0, 12).AddComponent<Animator>();
        // Each mark copies its figure's starting position, so putting a figure back on its mark
        // restores the opening layout.
        farmerScript.originalPositionFarmerAndWheel = Make("FarmerAndWheelMark", "Untagged", null, 6, 0, 8).transform;
        farmerScript.originalPositionfarmerWifeBrown = Make("FarmerWifeBrownMark", "Untagged", null, 7, 0, 10).transform;
        farmerScript.originalPositionWranglerWhite = Make("WranglerWhiteMark", "Untagged", null, 8, 0, 12).transform;

        GameObject spectator = Make("Spectator", "Untagged", null, -5, 0, 6);
        spectator.AddComponent<Animator>();
        spectator.AddComponent<SpectatorsAnimation>();
        Make("Kid", "Kid", null, -6, 0, 4).AddComponent<Animator>();
        Make("WranglerBrown", "WranglerBrown", null, -6, 0, 5).AddComponent<Animator>();
        Make("Sitters").AddComponent<sexyDance>();
        GameObject smoker = Make("Smoker", "Untagged", null, 5, 0, 4);
        smoker.AddComponent<Animator>();
        // The smoke starts hidden, 2 above the smoker.
        smoker.AddComponent<SmokingCigar>().smokeObject = Hidden(Make("Smoke", "Untagged", smoker, 0, 2, 0));
        Make("Egg", "Untagged", null, 2, 1, 12).AddComponent<EggUpDown>();

        GameObject[] menuCharacters = new GameObject[12];
        for (int i = 0; i < 12; i++)
        {
            // All twelve menu characters stand at (3, 0, 5); only the first starts active, and
            // Show reports the first active one.
            menuCharacters[i] = Make("MenuCharacter" + (i + 1), "Untagged", null, 3, 0, 5);
            menuCharacters[i].AddComponent<Animator>();
            menuCharacters[i].AddComponent<MainMenuCharacter>();
            menuCharacters[i].SetActive(i == 0);
        }

        // The street: lane triggers and the crossing car set.
        Box(Make("PillarLaneTrigger", "Untagged", null, -2.5f, 1, 200), 2, 4, 40, true).gameObject.AddComponent<DestroyObstaclesInPillarLane>();
        // Crossing the trigger at z 300 comes before the clearance zone, which spans z 315 to 325
        // around the car's line at z 320.
        Box(Make("CrossingCarTrigger", "Untagged", null, 1, 1, 300), 12, 4, 1, true).gameObject.AddComponent<CrossingCarRightTrigger>();
        Box(Make("CrossingClearance", "Untagged", null, 1, 1, 320), 12, 4, 10, true).gameObject.AddComponent<DestroyObstaclesBeforeCarCrossing>();
        GameObject crossingCar = Make("CrossingCar", "CrossingCarLeft", null, -12, 1, 320);
        // A yaw of 90 turns the car's local forward to world +x, so CrossingCarRighty's Translate
        // along forward drives it from x -12 across the street.
        crossingCar.transform.rotation = Quaternion.Euler(0, 90, 0);
        Box(crossingCar, 4, 2, 2, true);
        crossingCar.AddComponent<CrossingCarRighty>();
        // GeneratorScript's default of five patches at z 0, 100, 200, 300 and 400 runs the road to
        // z 500, where this end object stands.
        Make("StreetEnd", "end", null, 0, 0, 500);

        // Character selection: the shown models are this object's children, in selection order.
        GameObject characters = Make("Characters", "Untagged", null, 20, 0, 0);
        for (int i = 0; i < 12; i++)
            Make("Character" + (i + 1), "character" + (i + 1), characters).AddComponent<Animator>();

        // The game manager.
        GameObject gameManager = Make("gamemanager", "gamemanager");
        Score score = gameManager.AddComponent<Score>();
        // The score texts are children of GameView, so they stay hidden until GameView is shown.
        score.scoreText = Label("ScoreText", gameView);
        score.coinsText = Label("CoinsText", gameView);
        score.keysText = Label("KeysText", gameView);
        GeneratorScript generator = gameManager.AddComponent<GeneratorScript>();
        // With a single patch, GeneratorScript's noOfPatches % patches.Length is always 0, so
        // every patch is this one.
        generator.patches = new[] { patch };
        SpawnObstacles spawner = Off(gameManager.AddComponent<SpawnObstacles>());
        spawner.player = player;
        spawner.key = key;
        spawner.Coins = new[] { coin };
        spawner.Obstacles = new[] { obstacle, container, pillar, horse };
        // The spawner starts off and holds the runner, the key, the coin and the four obstacle
        // kinds.
        spawner.spawnDistance = 50;
        PauseMenu pause = Off(gameManager.AddComponent<PauseMenu>());
        pause.GS = generator;
        // characterStartPosition and mainMenuCharacterPosition get the same mark.
        pause.characterStartPosition = characterMark;
        pause.gameManager = gameManager;
        pause.gameOverMenu = gameOverMenu;
        pause.pauseMenu = pauseMenu;
        pause.mainMenu = mainMenuPanel;
        pause.gameView = gameView;
        pause.patch = new[] { patch };
        pause.score = score;
        pause.obstacleDestroyer = obstacleDestroyer;
        pause.counter = counter;
        pause.mainMenuCharacterPosition = characterMark;
        pause.mainMenuCameraPosition = cameraMark;
        GameView view = Off(gameManager.AddComponent<GameView>());
        view.pauseMenu = pauseMenu;
        view.gameView = gameView;
        view.counter = counter;
        view.score = score;
        // MainMenu stays on, but its Update moves the camera only while
        // shouldRotateCameraTowardsCharacters is set.
        MainMenu mainMenu = gameManager.AddComponent<MainMenu>();
        mainMenu.charactersMarker = startMarker.transform;
        mainMenu.leftPolice = leftPolice;
        mainMenu.farmerAndWheelBarrow = farmerScript;
        mainMenu.gameOverMenu = gameOverMenu;
        mainMenu.gameView = gameView;
        mainMenu.counter = counter;
        mainMenu.obstacleDestroyer = obstacleDestroyer;
        gameManager.AddComponent<GameControl>();

        Counter counterScript = counter.AddComponent<Counter>();
        counterScript.counter = counter;
        counterScript.counterObject = counterText.gameObject;

        StoreMenu storeMenu = store.AddComponent<StoreMenu>();
        storeMenu.mainMenu = mainMenuPanel;
        storeMenu.storeMenu = store;

        GameModes modes = gameModes.AddComponent<GameModes>();
        modes.cam = cam;
        modes.mainMenu = mainMenuPanel;
        modes.gameMode = gameModes;

        CharacterCreation creation = characters.AddComponent<CharacterCreation>();
        creation.mainMenuCharacters = menuCharacters;
        creation.characterNameText = characterName;
        creation.home = home;
        creation.back = back;
        creation.buy = buy;
        creation.buyCoins = buyCoins;
        creation.store = store;
        creation.players = players;
        creation.characterStartPosition = characterMark;
        creation.startMarker = startMarker.transform;
        // The glide back runs from startMarker to the menu camera mark.
        creation.endMarker = cameraMark.transform;
        creation.mainMenu = mainMenuPanel;
        creation.mainMenuScript = mainMenu;
        creation.characterSelection = selection;

        // The keys are matched exactly and case-sensitively against the word typed after "menu".
        Menu = new Dictionary<string, Action>
        {
            ["Play"] = () =>
            {
                mainMenuPanel.SetActive(false);
                // The pause, game-view and camera-follow components are switched on before Restart
                // is called.
                pause.enabled = true;
                view.enabled = true;
                follow.enabled = true;
                pause.Restart();
            },
            ["Characters"] = () =>
            {
                mainMenuPanel.SetActive(false);
                selection.SetActive(true);
                // The main-menu flag starts the camera toward the characters, and clearing
                // CharacterCreation's flag stops any glide back that is still running.
                mainMenu.shouldRotateCameraTowardsCharacters = true;
                creation.shouldRotateCameraTowardsMainMenu = false;
            },
            ["Store"] = () =>
            {
                mainMenuPanel.SetActive(false);
                store.SetActive(true);
            },
            ["GameModes"] = () =>
            {
                mainMenuPanel.SetActive(false);
                gameModes.SetActive(true);
            }
        };
    }
}
