// The scenes the host builds in place of the engine's scene files: the objects the scripts need,
// their components and public fields, with blank placeholder art.
using UnityEngine;

/// <summary>
/// Scene builders registered by name with Engine. obbUrl and statsUrl are set by Main's flags
/// before Register runs.
/// </summary>
static class Scenes
{
    public static string obbUrl;
    public static string statsUrl;

    /// <summary>
    /// Prefabs made once in MakePrefabs and shared by every scene build.
    /// </summary>
    static GameObject loadingScreen, vibrationManager, appStats, audioManager, fps, highDetail, explosion;
    static GameObject[] groundUnits, flyingUnits, soldiers;

    /// <summary>
    /// MakePrefabs runs first because the scene builders read its prefab fields, and it reads
    /// statsUrl, so the flags must be parsed already. Only Map0_Tutorial passes true. The other two
    /// maps get the same layout without the tutorial.
    /// </summary>
    public static void Register()
    {
        MakePrefabs();
        Engine.scenes["Loader"] = Loader;
        Engine.scenes["SplashScreen"] = SplashScreen;
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Map0_Tutorial"] = () => Map(true);
        Engine.scenes["Map1_irac"] = () => Map(false);
        Engine.scenes["Map2_Jungle"] = () => Map(false);
    }

    /// <summary>
    /// A 1x1 texture, named so that show and inspect can tell the images apart.
    /// </summary>
    static Texture2D Art(string name)
    {
        return new Texture2D(1, 1) { name = name };
    }

    static Font Font(string name)
    {
        return new Font { name = name };
    }

    static GUISkin Skin(string name)
    {
        // Each skin gets its own font, named after the skin with "Font" added.
        return new GUISkin { name = name, font = Font(name + "Font") };
    }

    /// <summary>
    /// The angles are Euler degrees, pitch about x and yaw about y, and roll is always 0.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z, float pitch = 0, float yaw = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        go.transform.rotation = Quaternion.Euler(pitch, yaw, 0);
        return go;
    }

    static Transform Point(string name, float x, float y, float z, float pitch = 0, float yaw = 0)
    {
        return Obj(name, x, y, z, pitch, yaw).transform;
    }

    /// <summary>
    /// An enemy prefab that uses a path rather than free walking. It takes the shared explosion
    /// prefab, so explosion must exist before any Unit call.
    /// </summary>
    static GameObject Unit(string name, bool vehicle, bool flying)
    {
        GameObject go = Engine.Prefab(name);
        EnimyMoveScript move = go.AddComponent<EnimyMoveScript>();
        move.usePathInsteadOfFreeWalk = true;
        move.vehicleUnit = vehicle;
        move.flyingUnit = flying;
        move.moveSpeed = 2f;
        move.rotationSpeed = 5f;
        move.ExplosionPrefab = explosion;
        return go;
    }

    static void MakePrefabs()
    {
        loadingScreen = Engine.Prefab("TheLoadingScreen");
        loadingScreen.AddComponent<TheLoadingScreen>().texture = new[] { Art("loading1"), Art("loading2"), Art("loading3") };
        vibrationManager = Engine.Prefab("VibrationManager");
        vibrationManager.AddComponent<VibrationManager>().playVibrations = true;
        appStats = Engine.Prefab("AppStatsManager");
        AppStatsManager stats = appStats.AddComponent<AppStatsManager>();
        // The component's own url is replaced only when --stats-url was given.
        if (statsUrl != null) stats.url = statsUrl;
        audioManager = Engine.Prefab("AudioManager");
        // The AudioSource is added first so it is already on the object for AudioManager, whose
        // applyMusic sets that source's volume and mute.
        audioManager.AddComponent<AudioSource>();
        audioManager.AddComponent<AudioManager>();
        fps = Engine.Prefab("FPS");
        highDetail = Engine.Prefab("HighDetail");
        explosion = Engine.Prefab("Explosion");
        CriticalHitScript fade = explosion.AddComponent<CriticalHitScript>();
        // The explosion reuses CriticalHitScript with all three float speeds at 0, so it stays in
        // place, and timeTillDestroyed is set to 1.
        fade.floatXSpeed = fade.floatYSpeed = fade.floatZSpeed = 0f;
        fade.timeTillDestroyed = 1f;
        // Called after explosion is made, so each unit's ExplosionPrefab is set rather than null.
        groundUnits = new[] { Unit("Tank", true, false) };
        flyingUnits = new[] { Unit("Helicopter", false, true) };
        soldiers = new[] { Unit("Soldier", false, false) };
    }

    static void Loader()
    {
        gameLoader loader = new GameObject("gameLoader").AddComponent<gameLoader>();
        loader.background = Art("loaderBackground");
        loader.mySkin = Skin("loaderSkin");
        loader.bundleVersion = 1;
        // The loader keeps its own url unless --obb-url was given.
        if (obbUrl != null) loader.url = obbUrl;
    }

    static void SplashScreen()
    {
        TimerScript timer = new GameObject("TimerScript").AddComponent<TimerScript>();
        timer.TheSplashImage = Art("splashImage");
        // "Menu" matches a name registered in Register, so the splash timer can load it.
        timer.SceneToStartNext = "Menu";
        timer.TheLoadingScreenPrefab = loadingScreen;
        timer.ourSkin = Skin("splashSkin");
    }

    /// <summary>
    /// Nodes are kept in the order passed, which is the order the spline runs through them.
    /// </summary>
    static Spline MakeSpline(string name, params Transform[] nodes)
    {
        Spline spline = new GameObject(name).AddComponent<Spline>();
        spline.nodes = nodes;
        return spline;
    }

    /// <summary>A menu button with its waypoints from on screen to off screen, placed off screen.</summary>
    static GameObject Button(string name, float x, float y, float outX, float outY, out Transform[] waypoints)
    {
        // Three points from on screen to off screen, the middle one 40% of the way. For Play at
        // (-6, 3) with outX -18 they are x -6, -13.2 and -24.
        waypoints = new[]
        {
            Point(name + " on screen", x, y, 0),
            Point(name + " leaving", x + outX * 0.4f, y + outY * 0.4f, 0),
            Point(name + " off screen", x + outX, y + outY, 0)
        };
        GameObject button = Obj(name, x + outX, y + outY, 0);
        // The collider is 3 by 1.5 by 0.5, and its centre is what click-by-name aims at once the
        // button is on screen.
        button.AddComponent<Collider>().size = new Vector3(3, 1.5f, 0.5f);
        return button;
    }

    /// <summary>
    /// Four waypoints at one height y, going around the origin through z 5, 9, 5 and 2.
    /// </summary>
    static PathTD Path(string name, float y)
    {
        PathTD path = new GameObject(name).AddComponent<PathTD>();
        path.waypoints = new[] { Point(name + "0", -8, y, 5), Point(name + "1", 0, y, 9), Point(name + "2", 8, y, 5), Point(name + "3", 0, y, 2) };
        return path;
    }

    static void Menu()
    {
        // The menu view matches the camera's start point, (0, 0, -10). The three map views are 40
        // apart in x, each pitched 60 degrees down.
        Transform menuPosition = Point("MenuPosition", 0, 0, -10);
        Transform map0 = Point("Map0View", 0, 20, 10, 60);
        Transform map1 = Point("Map1View", 40, 20, 10, 60);
        Transform map2 = Point("Map2View", 80, 20, 10, 60);

        GameObject cameraObject = Obj("Main Camera", 0, 0, -10);
        // The MainCamera tag lets Camera.main find this camera, which Program's show and
        // click-by-name depend on.
        cameraObject.tag = "MainCamera";
        Camera camera = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<Custom_SplineAnimator>();

        MainMenuManager manager = new GameObject("MainMenuManager").AddComponent<MainMenuManager>();
        manager.vibrationManagerPrefab = vibrationManager;
        manager.TheLoadingScreenPrefab = loadingScreen;
        manager.theFramesPerSecondPrefab = fps;
        manager.theAppStatsPrefab = appStats;
        manager.theAudioManagerPrefab = audioManager;
        manager.menuPosition = menuPosition;
        manager.firstMap = map0;
        manager.lastMap = map2;
        manager.theCamera = camera;
        manager.menu_To_Map0 = MakeSpline("Menu_To_Map0", menuPosition, Point("Menu_To_Map0 middle", 0, 10, 0, 30), map0);
        // The middle node sits between the two map views, at x 20 and raised to y 25.
        manager.Map0_To_Map1 = MakeSpline("Map0_To_Map1", map0, Point("Map0_To_Map1 middle", 20, 25, 10, 60), map1);
        manager.menu_To_Shop_Spline = MakeSpline("Menu_To_Shop", menuPosition, Point("Menu_To_Shop middle", -10, 0, -20, 0, -45), Point("ShopView", -20, 0, -30, 0, -90));
        manager.menu_To_Options = MakeSpline("Menu_To_Options", menuPosition, Point("Menu_To_Options middle", 10, 0, -20, 0, 45), Point("OptionsView", 20, 0, -30, 0, 90));
        manager.menu_To_Help = MakeSpline("Menu_To_Help", menuPosition, Point("Menu_To_Help middle", 0, -10, -20), Point("HelpView", 0, -20, -30, -30));
        // The left column at x -6 leaves 18 to the left, and the right column at x 6 leaves 18 to
        // the right. The four stats buttons further down leave 14 upward.
        manager.menuButton1 = Button("Play", -6, 3, -18, 0, out manager.Play_On_Screen_To_Off_Screen);
        manager.menuButton2 = Button("Stats", -6, 0, -18, 0, out manager.Stats_On_Screen_To_Off_Screen);
        manager.menuButton3 = Button("Options", -6, -3, -18, 0, out manager.Options_On_Screen_To_Off_Screen);
        manager.menuButton4 = Button("Shop", 6, 3, 18, 0, out manager.Shop_On_Screen_To_Off_Screen);
        manager.menuButton5 = Button("Help", 6, 0, 18, 0, out manager.Help_On_Screen_To_Off_Screen);
        manager.menuButton6 = Button("Exit", 6, -3, 18, 0, out manager.Exit_On_Screen_To_Off_Screen);
        manager.appStatsButton1 = Button("AppStat", -6, 2, 0, 14, out manager.appStats_On_Screen_To_Off_Screen);
        manager.appStatsButton2 = Button("Back", -6, -2, 0, 14, out manager.back_On_Screen_To_Off_Screen);
        manager.appStatsButton3 = Button("Enemy Stat", 6, -2, 0, 14, out manager.enemeyStats_On_Screen_To_Off_Screen);
        manager.appStatsButton4 = Button("TowerStat", 6, 2, 0, 14, out manager.towerStats_On_Screen_To_Off_Screen);
        // Inactive, so ColliderPoint skips them and they are neither shown nor clickable by name
        // until something activates them.
        foreach (GameObject statsButton in new[] { manager.appStatsButton1, manager.appStatsButton2, manager.appStatsButton3, manager.appStatsButton4 })
        {
            statsButton.SetActive(false);
        }

        // A scene object, not a prefab made by MakePrefabs, handed to the UI as theTerrainPrefab.
        GameObject terrain = Obj("Terrain", 0, -6, 10);
        MainMenuUI ui = new GameObject("MainMenuUI").AddComponent<MainMenuUI>();
        ui.theGUISkin = Skin("menuSkin");
        ui.defaultGUISkin = Skin("defaultSkin");
        ui.theTransparentGUISkin = new GUIStyle();
        ui.startingMoneyImage = Art("startingMoneyImage");
        ui.towerRangeImage = Art("towerRangeImage");
        ui.towerDamageImage = Art("towerDamageImage");
        ui.lifeUpgradeImage = Art("lifeUpgradeImage");
        ui.criticalHitImage = Art("criticalHitImage");
        ui.closeButton = Art("closeButton");
        ui.nextButton = Art("nextButton");
        ui.previousButton = Art("previousButton");
        ui.lockedImage = Art("lockedImage");
        ui.smallScreenFont = Font("smallScreenFont");
        ui.defaultFont = Font("defaultFont");
        ui.bigFont = Font("bigFont");
        ui.BoldFont = Font("boldFont");
        ui.Normalfont = Font("normalFont");
        // Three levels, matching the three map scenes registered in Register.
        ui.totalLevels = 3;
        ui.HighDetailPrefab = highDetail;
        ui.theFPSPrefab = fps;
        ui.theTerrainPrefab = terrain;

        MenuSpawnManager spawner = new GameObject("MenuSpawnManager").AddComponent<MenuSpawnManager>();
        spawner.GroundVehicles = groundUnits;
        spawner.FlyingVehicles = flyingUnits;
        spawner.GroundSolders = soldiers;
        // One path for each kind of unit. The soldier path lies at -4.5, just beside the ground
        // path at -4.
        spawner.GroundVehiclePaths = new[] { Path("GroundPath", -4) };
        spawner.FlyingVehiclePaths = new[] { Path("AirPath", -2) };
        spawner.GroundSoldersPaths = new[] { Path("SoldierPath", -4.5f) };
    }

    static void Map(bool tutorial)
    {
        // Three camera presets: straight down from y 20, 45 degrees from the -z side, and 45
        // degrees from the +x side turned by -90 yaw.
        Transform[] presets = { Point("CameraPreset0", 0, 20, 0, 90), Point("CameraPreset1", 0, 15, -8, 45), Point("CameraPreset2", 8, 15, 0, 45, -90) };
        GameObject rig = Obj("CameraRig", 0, 20, 0, 90);
        rig.tag = "MainCamera";
        rig.AddComponent<Camera>();
        // The rig's collider is disabled, so ColliderPoint ignores the camera itself.
        rig.AddComponent<Collider>().enabled = false;
        CameraControl control = rig.AddComponent<CameraControl>();
        control.minPosY = 5;
        control.maxPosY = 30;
        control.cameraRotation = presets;
        // The first preset has the same position and pitch as the rig, so the camera starts at its
        // current preset.
        control.currentCameraRotation = presets[0];
        control.PinchMINSCALE = 20;
        control.PinchMAXSCALE = 80;

        GameObject uiObject = new GameObject("UI");
        uiObject.AddComponent<UI>().playingTutorial = tutorial;

        YAnimator bob = Obj("YAnimator", 2, 1, 2).AddComponent<YAnimator>();
        bob.yOffset = 0.5f;
        bob.speed = 2f;
        GameObject halo = Obj("Halo", -2, 1, 2);
        halo.AddComponent<Light>().intensity = 0.3f;
        halo.AddComponent<HaloPulser>();
        Obj("CriticalHit", 0, 1, -2).AddComponent<CriticalHitScript>();
        Spline spline = MakeSpline("MapSpline", Point("MapSpline0", -5, 0, -5), Point("MapSpline1", 5, 0, -5), Point("MapSpline2", 5, 0, 5));
        // It starts at MapSpline0's position (-5, 0, -5) and loops along the spline at speed 0.2.
        SplineAnimator follower = Obj("SplineAnimator", -5, 0, -5).AddComponent<SplineAnimator>();
        follower.spline = spline;
        follower.speed = 0.2f;
        follower.wrapMode = WrapMode.Loop;
        GameObject pulled = Obj("SplineAnimatorGravity", 0, 3, 0);
        pulled.AddComponent<Rigidbody>();
        pulled.AddComponent<SplineAnimatorGravity>().spline = spline;
        Obj("DebugShowSelf", 3, 0, 3).AddComponent<DebugShowSelf>();

        GameObject robot = Obj("Robot", -6, 0, 6);
        robot.AddComponent<Rigidbody>();
        robot.AddComponent<Collider>();
        EnimyMoveScript walker = robot.AddComponent<EnimyMoveScript>();
        walker.changeStateEveryBlankSeconds = 2;
        walker.changeStateRandomizerMaxValue = 2;
        walker.timeTillAutoExplode = 20;
        walker.howManyCollidesTillDead = 2;
        walker.ExplosionPrefab = explosion;
        // A trigger 20 wide at z 8, two units in front of the robot at z 6.
        Collider wall = Obj("Wall", -6, 0, 8).AddComponent<Collider>();
        wall.isTrigger = true;
        wall.size = new Vector3(20, 4, 1);

        // Only the tutorial map gets the Tutorial, and it points at the UI object created above.
        if (tutorial)
        {
            Tutorial guide = new GameObject("Tutorial").AddComponent<Tutorial>();
            guide.uiInstance = uiObject;
            guide.arrowSpeed = 60f;
            guide.arrowDownImage = Art("arrowDown");
            guide.arrowUpImage = Art("arrowUp");
            guide.arrowRightImage = Art("arrowRight");
            guide.arrowLeftImage = Art("arrowLeft");
            guide.slideFingerPanning = Art("slideFingerPanning");
            guide.pinchToZoom = Art("pinchToZoom");
            guide.threeFingerRotate = Art("threeFingerRotate");
            guide.theGUISKin = Skin("tutorialSkin");
            guide.bigfont = Font("bigFont");
            guide.smallFont = Font("smallFont");
        }
    }
}
