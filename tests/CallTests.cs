/*
 * Runs game scripts against the stub engine under xUnit. Each test builds objects by hand or from
 * Engine.Prefab, advances the game with Frames, captures what the scripts print with Printed, and
 * then checks scene contents, component state and static game values. Point, LoadingScreenPrefab,
 * Rig and Tower build the fixtures the tests share. Several scripts keep state in static members,
 * so tests set those explicitly, and some call Engine.Reset to start over partway through.
 * Assertions often depend on how many frames ran before them, so moving or dropping a Frames call
 * shifts what later checks see.
 */
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CallTests : EngineTest
{
    /// <summary>
    /// Makes a bare object at (x, y, z), pitched about x and yawed about y. Its transform serves as
    /// a camera preset, seat, tower anchor or spline node.
    /// </summary>
    static Transform Point(string name, float x, float y, float z, float pitch = 0, float yaw = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        go.transform.rotation = Quaternion.Euler(pitch, yaw, 0);
        return go.transform;
    }

    static GameObject LoadingScreenPrefab()
    {
        GameObject prefab = Engine.Prefab("TheLoadingScreen");
        // The two one-pixel textures are named a and b, so the picture the screen shows can be
        // checked against either name.
        prefab.AddComponent<TheLoadingScreen>().texture = new[] { new Texture2D(1, 1) { name = "a" }, new Texture2D(1, 1) { name = "b" } };
        return prefab;
    }

    [Fact]
    public void IgnoreObbLoadsTheSplashScreenAtOnce()
    {
        // Scene builders are keyed by scene name. Within one frame, the loader told to ignore the
        // OBB must run the SplashScreen builder, and the splash object's presence proves it did.
        Engine.scenes["SplashScreen"] = () => new GameObject("splash");
        new GameObject("loader").AddComponent<gameLoader>().ignoreObb = true;
        Frames(1);
        Assert.NotNull(GameObject.Find("splash"));
    }

    [Fact]
    public void TheLoadingScreenShowsAPictureLoadsAfter25FramesAndStaysOne()
    {
        GameObject prefab = LoadingScreenPrefab();
        Engine.scenes["Next"] = () => new GameObject("next level thing");
        Object.Instantiate(prefab);
        // Instantiate names the copy with a (Clone) suffix, which is how Find reaches it here.
        GameObject screen = GameObject.Find("TheLoadingScreen(Clone)");
        Assert.Contains("StartActivityIndicator", Printed(() => TheLoadingScreen.Load("Next")));
        Frames(1);
        Assert.True(screen.GetComponent<GUITexture>().enabled);
        Assert.Contains(screen.GetComponent<GUITexture>().texture.name, new[] { "a", "b" });
        // After 1 + 24 = 25 frames since Load, the Next scene's object is still absent. It appears
        // only once the 26th frame runs.
        Frames(24);
        Assert.Null(GameObject.Find("next level thing"));
        Frames(1);
        Assert.NotNull(GameObject.Find("next level thing"));
        // The loading screen outlives the scene load. A second copy made afterwards does not add
        // to it: one frame later, only one object named TheLoadingScreen(Clone) remains in the
        // scene.
        Assert.True(screen);
        Object.Instantiate(prefab);
        Frames(1);
        Assert.Single(Engine.scene, g => g.name == "TheLoadingScreen(Clone)");
        TheLoadingScreen.StopLoading();
        Assert.False(screen.GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void AdsAndAnalyticsReachTheNativeClassAfterTheirDelays()
    {
        // Both one-shot flags are static, so they are cleared here to keep values from earlier
        // tests out.
        TheLoadingScreen.oneShot = TheLoadingScreen.oneShot2 = false;
        Object.Instantiate(LoadingScreenPrefab());
        // Two activateAnalytics calls print nothing in 29 frames. The next two frames print
        // startMenuAnalytics exactly once, so the report comes at frame 30 or 31 and the second
        // call adds no duplicate.
        Assert.DoesNotContain("startMenuAnalytics", Printed(() => { TheLoadingScreen.activateAnalytics(); TheLoadingScreen.activateAnalytics(); Frames(29); }));
        Assert.Single(Regex.Matches(Printed(() => Frames(2)), "startMenuAnalytics"));
        // Two stopAnalytics calls, each followed by 31 frames, print stopAnalytics only once in
        // all.
        Assert.Single(Regex.Matches(Printed(() => { TheLoadingScreen.stopAnalytics(); Frames(31); TheLoadingScreen.stopAnalytics(); Frames(31); }), "stopAnalytics"));
        // The top banner is not set up within 59 frames of turnOnAds, but it is by frame 61.
        // turnOffAds prints its native call at once, with no frames run.
        Assert.DoesNotContain("setupAdsTopBannerStatic", Printed(() => { TheLoadingScreen.turnOnAds(); Frames(59); }));
        Assert.Contains("Ads.setupAdsTopBannerStatic()", Printed(() => Frames(2)));
        Assert.Contains("Ads.RemoveAdMobview()", Printed(TheLoadingScreen.turnOffAds));
    }

    [Fact]
    public void AFreeWalkingUnitExplodesOnItsNthTriggerEntryOrAfterItsLifetime()
    {
        GameObject boom = Engine.Prefab("Boom");
        // The wall is a trigger with the default unit-size box, five units along x from the
        // origin. A unit at the origin, with its own unit box, does not overlap it, since |0 − 5|
        // × 2 = 10 is not below 1 + 1.
        Collider wall = new GameObject("Wall").AddComponent<Collider>();
        wall.isTrigger = true;
        wall.transform.position = new Vector3(5, 0, 0);
        GameObject unit = new GameObject("Unit");
        unit.AddComponent<Rigidbody>();
        unit.AddComponent<Collider>();
        EnimyMoveScript walker = unit.AddComponent<EnimyMoveScript>();
        walker.howManyCollidesTillDead = 2;
        walker.ExplosionPrefab = boom;
        // Both timers are set to 100 so that, over these four frames, only the two trigger entries
        // can explode the unit.
        walker.changeStateEveryBlankSeconds = 100;
        walker.timeTillAutoExplode = 100;
        Frames(1);
        // First entry into the wall: one of the two allowed, so the unit survives and no explosion
        // clone exists yet.
        unit.transform.position = new Vector3(5, 0, 0);
        Frames(1);
        Assert.True(unit);
        Assert.Null(GameObject.Find("Boom(Clone)"));
        // Moving back to the origin leaves the trigger, so returning to x = 5 counts as a second
        // entry. That entry reaches howManyCollidesTillDead, destroys the unit and leaves a
        // Boom(Clone).
        unit.transform.position = Vector3.zero;
        Frames(1);
        unit.transform.position = new Vector3(5, 0, 0);
        Frames(1);
        Assert.False(unit);
        Assert.NotNull(GameObject.Find("Boom(Clone)"));

        // Far from any trigger, a unit goes off after its lifetime (5 s at the least).
        GameObject lone = new GameObject("Lone");
        // At z = −50 this unit is far from the wall, so only its 5-second lifetime can set it off.
        lone.transform.position = new Vector3(0, 0, -50);
        lone.AddComponent<Rigidbody>();
        lone.AddComponent<Collider>();
        EnimyMoveScript timed = lone.AddComponent<EnimyMoveScript>();
        timed.ExplosionPrefab = boom;
        timed.timeTillAutoExplode = 5;
        // The unit still stands after 295 frames and is gone within ten more, which brackets its
        // lifetime.
        Frames(295);
        Assert.True(lone);
        Frames(10);
        Assert.False(lone);
    }

    [Fact]
    public void ToggleGUIHidesAndShowsTheTutorial()
    {
        GameObject ui = new GameObject("UI");
        ui.AddComponent<UI>().playingTutorial = true;
        new GameObject("Tutorial").AddComponent<Tutorial>().uiInstance = ui;
        // The first show is given two frames before the Next button is checked. Later toggles take
        // effect within a single frame each: hiding leaves GUI.drawn empty, and showing again
        // brings Next back.
        Tutorial.toggleGUI(true);
        Frames(2);
        Assert.Contains(GUI.drawn, r => r.text == "Next");
        Tutorial.toggleGUI(false);
        Frames(1);
        Assert.Empty(GUI.drawn);
        Tutorial.toggleGUI(true);
        Frames(1);
        Assert.Contains(GUI.drawn, r => r.text == "Next");
    }

    /// <summary>
    /// Builds a MainCamera rig at height 20, pitched 90 degrees to look straight down, with its
    /// collider off and height bounds of 5 and 30. The rig has two presets, and the first matches
    /// its own pose so it starts there.
    /// </summary>
    static CameraControl Rig()
    {
        GameObject rig = new GameObject("Rig");
        rig.tag = "MainCamera";
        rig.transform.position = new Vector3(0, 20, 0);
        rig.transform.rotation = Quaternion.Euler(90, 0, 0);
        rig.AddComponent<Camera>();
        rig.AddComponent<Collider>().enabled = false;
        CameraControl control = rig.AddComponent<CameraControl>();
        control.minPosY = 5;
        control.maxPosY = 30;
        control.cameraRotation = new[] { Point("Preset0", 0, 20, 0, 90), Point("Preset1", 4, 15, -6, 45) };
        control.currentCameraRotation = control.cameraRotation[0];
        return control;
    }

    [Fact]
    public void TheCameraGoesToATowerAndLeavesIt()
    {
        CameraControl control = Rig();
        Transform tower = Point("Tower", 5, 0, 5);
        Transform seat = Point("Seat", 5, 2, 5, 0, 90);
        // Entering first-person view sets the field of view to 50, turns the rig's collider on and
        // parents the rig to the tower. After 600 frames the rig sits within 0.01 of the seat.
        control.moveCameraToFirstPersonView(seat, tower, false);
        Assert.Equal(50f, control.camera.fieldOfView);
        Assert.True(control.collider.enabled);
        Assert.Equal(tower, control.transform.parent);
        Frames(600);
        Assert.InRange(Vector3.Distance(control.transform.position, seat.position), 0f, 0.01f);
        // Leaving the view with null targets unparents the rig, turns its collider back off and
        // leaves clamping switched on.
        control.moveCameraToFirstPersonView(null, null, true);
        Assert.Null(control.transform.parent);
        Assert.False(control.collider.enabled);
        Assert.False(control.stopClamping);
    }

    [Fact]
    public void NothingMovesWhileUIPaused()
    {
        CameraControl control = Rig();
        // UI.paused is static, so it is set back to false at the end. While it is set, 120 frames
        // after doCameraChange leave the rig at its starting height of 20.
        UI.paused = true;
        control.doCameraChange();
        Frames(120);
        Assert.Equal(20f, control.transform.position.y);
        UI.paused = false;
    }

    [Fact]
    public void TheCameraControlInstanceIsFoundOrMade()
    {
        // The only camera here has no CameraControl, so instance makes a new object named
        // CameraControl carrying one, and a second read gives the same component. After
        // Engine.Reset, the rig's own control is found instead.
        GameObject plain = new GameObject("Plain camera");
        plain.tag = "MainCamera";
        plain.AddComponent<Camera>();
        CameraControl made = CameraControl.instance;
        Assert.Same(made, GameObject.Find("CameraControl").GetComponent<CameraControl>());
        Assert.Same(made, CameraControl.instance);
        Engine.Reset();
        Assert.Same(Rig(), CameraControl.instance);
    }

    /// <summary>
    /// Builds a Tower-tagged object holding a UnitTower with the given built flag and level at the
    /// given position.
    /// </summary>
    static GameObject Tower(string name, bool built, int level, Vector3 at)
    {
        GameObject go = new GameObject(name);
        go.tag = "Tower";
        go.transform.position = at;
        UnitTower tower = go.AddComponent<UnitTower>();
        tower.built = built;
        tower.level = level;
        return go;
    }

    [Fact]
    public void ASavedGameIsGivenBackWithItsBuiltTowers()
    {
        GameObject[] placed = { Tower("Tower_Cannon", true, 3, new Vector3(1, 0, 2)), Tower("AOE_EMP_Tower", true, 1, new Vector3(4, 0, 5)), Tower("Tower_Machine_Gun", false, 0, new Vector3(7, 0, 8)) };
        // An earlier save while the machine gun stood built: the unbuilt one must not come back.
        UnitTower machineGun = placed[2].GetComponent<UnitTower>();
        machineGun.built = true;
        // The save array is read back as resource, wave and life: 500 goes to
        // GameControl.resource, 12 to SpawnManager.currentWave and 18 to GameControl.playerLife.
        // The second save, with the machine gun unbuilt, replaces the first.
        SaveManager.SaveGame(new[] { 100, 5, 20 }, "Map1_irac");
        machineGun.built = false;
        SaveManager.SaveGame(new[] { 500, 12, 18 }, "Map1_irac");
        // The save status reads 1 while a save exists and 0 once it has been loaded.
        Assert.Equal(1, SaveManager.GetTheSaveStatus("Map1_irac"));
        // The placed towers are destroyed and a frame is run so that only the loaded clones can be
        // found afterwards.
        foreach (GameObject go in placed) Object.Destroy(go);
        Frames(1);
        GameObject[] prefabs = new[] { "emp", "beam", "cannon", "mg", "ml" }.Select(n =>
        {
            GameObject prefab = Engine.Prefab(n);
            prefab.AddComponent<UnitTower>();
            return prefab;
        }).ToArray();
        // Towers come back as clones of the prefab list: Tower_Cannon as cannon(Clone) and
        // AOE_EMP_Tower as emp(Clone). Each keeps its saved position and level, and the unbuilt
        // machine gun gets no mg(Clone).
        SaveManager.LoadSavedGame("Map1_irac", prefabs);
        Assert.Equal(500, GameControl.resource);
        Assert.Equal(12, SpawnManager.currentWave);
        Assert.Equal(18, GameControl.playerLife);
        Assert.Equal(0, SaveManager.GetTheSaveStatus("Map1_irac"));
        GameObject cannon = GameObject.Find("cannon(Clone)");
        // Positions are compared through ToString, so the check goes by their printed form rather
        // than exact float equality.
        Assert.Equal(new Vector3(1, 0, 2).ToString(), cannon.transform.position.ToString());
        Assert.Equal(3, cannon.GetComponent<UnitTower>().GetLevel());
        Assert.Equal(1, GameObject.Find("emp(Clone)").GetComponent<UnitTower>().GetLevel());
        Assert.Null(GameObject.Find("mg(Clone)"));
        SaveManager.setBestWaveProgress("Map1_irac", 9);
        Assert.Equal(9, SaveManager.getBestWaveProgress("Map1_irac"));
    }

    [Fact]
    public void MapDataUnlocksAndHighScores()
    {
        // Maps are looked up by index. Index 11 gives the name Error, and index −1 gives a coin
        // cost of 123456789.
        Assert.Equal("Map1_irac", MapUnlockManager.getTheMapName(1));
        Assert.Equal(" Irac", MapUnlockManager.getTheMapDisplayName(1));
        Assert.Equal(47, MapUnlockManager.getTheTotalWaves(1));
        Assert.Equal("Super freaking hard!", MapUnlockManager.getTheDifficulty(2));
        Assert.Equal(10, MapUnlockManager.coinUnlockAmount(2));
        Assert.Equal(2, MapUnlockManager.waveUnlockAmount(2));
        Assert.Equal("Error", MapUnlockManager.getTheMapName(11));
        Assert.Equal(123456789, MapUnlockManager.coinUnlockAmount(-1));
        // For Map1_irac, reaching 13 unlocks and 12 does not. The tutorial is never unlocked this
        // way, yet it counts as unlocked from the start.
        Assert.True(MapUnlockManager.didWeUnlockMap("Map1_irac", 13));
        Assert.False(MapUnlockManager.didWeUnlockMap("Map1_irac", 12));
        Assert.False(MapUnlockManager.didWeUnlockMap("Map0_Tutorial", 100));
        Assert.True(MapUnlockManager.isThisMapUnlocked("Map0_Tutorial"));
        Assert.False(MapUnlockManager.isThisMapUnlocked("Map2_Jungle"));
        MapUnlockManager.unlockThisMap("Map2_Jungle");
        Assert.True(MapUnlockManager.isThisMapUnlocked("Map2_Jungle"));
        // A lower score (30 after 40) leaves the high score at 40, while a higher one (41)
        // replaces it.
        MapUnlockManager.setCurrentHighScore("Map2_Jungle", 40);
        MapUnlockManager.setCurrentHighScore("Map2_Jungle", 30);
        Assert.Equal(40, MapUnlockManager.getCurrentHightScore("Map2_Jungle"));
        MapUnlockManager.setCurrentHighScore("Map2_Jungle", 41);
        Assert.Equal(41, MapUnlockManager.getCurrentHightScore("Map2_Jungle"));
    }

    [Fact]
    public void EffectsPlayOnlyWhileBothSwitchesAllow()
    {
        // Two launches with Play Vibrations saved off: as the Menu loads, MainMenuUI's Awake sets
        // it before VibrationManager's Start; then Options turns it on.
        foreach (bool inspectorSwitch in new[] { true, false })
        {
            Engine.Reset();
            new GameObject("Vibration").AddComponent<VibrationManager>().playVibrations = inspectorSwitch;
            VibrationManager.setVibrations(false);
            Frames(1);
            Assert.Empty(Printed(() => VibrationManager.playVibration(VibrationType.HapticFeedback)));
            VibrationManager.setVibrations(true);
            string played = Printed(() =>
            {
                VibrationManager.playVibration(VibrationType.HapticFeedback);
                VibrationManager.playVibration(VibrationType.SmallExplosion);
                VibrationManager.playVibration(VibrationType.LargeExplosion);
            });
            // Effects play only when both the inspector switch and the saved setting are on. The
            // expected output lists one line per call, in call order.
            Assert.Equal(inspectorSwitch ? "TouchSense: playBuiltinEffect(24)\nTouchSense: playBuiltinEffect(77)\nTouchSense: playBuiltinEffect(76)\n" : "", played);
        }
    }

    [Fact]
    public void SplineAnimatorsWrapTheirTime()
    {
        Spline spline = new GameObject("Spline").AddComponent<Spline>();
        // The spline has two nodes ten units apart on x, and each animator runs it under a
        // different wrap mode.
        spline.nodes = new[] { Point("a", 0, 0, 0), Point("b", 10, 0, 0) };
        SplineAnimator[] animators = new[] { WrapMode.Once, WrapMode.Loop, WrapMode.PingPong }.Select(mode =>
        {
            SplineAnimator a = new GameObject(mode.ToString()).AddComponent<SplineAnimator>();
            a.spline = spline;
            a.wrapMode = mode;
            return a;
        }).ToArray();
        // After 75 frames, Loop sits near 2.5 and PingPong near 7.5, meaning both have run 1.25
        // times the spline's length: Loop restarted and went a quarter of the way, while PingPong
        // turned back a quarter from the end. Once is held at 10.
        Frames(75);
        Assert.InRange(animators[0].transform.position.x, 9.9f, 10f);
        Assert.InRange(animators[1].transform.position.x, 2.4f, 2.6f);
        Assert.InRange(animators[2].transform.position.x, 7.4f, 7.6f);
    }

    [Fact]
    public void ClonesCopyTheirFieldsIntoNewObjectsAndMatShaderListsRemove()
    {
        TowerStat stat = new TowerStat { damage = 7, cooldown = 2, clipSize = 9, reloadDuration = 3, minRange = 1, range = 12, aoeRadius = 4, stunDuration = 5, costs = new[] { 1, 2 }, incomes = new[] { 3 }, buildDuration = 6, theDelayOfTimeBetweenEachShootPoint = 0.4f };
        stat.theShootingPoint = new[] { Point("muzzle", 0, 0, 0) };
        stat.slow = new Slow { duration = 8, slowFactor = 0.3f };
        stat.slow.SetTimeEnd(4);
        stat.dot = new Dot { damage = 2, duration = 9, interval = 0.7f };
        stat.buff = new BuffStat { buffID = 3, damageBuff = 0.2f, cooldownBuff = 0.3f, rangeBuff = 0.4f, regenHP = 5 };
        // Every field holding a Unity object gets a fresh value: Transform fields a new object's
        // transform, Animation fields a new Animation, and all others a new AnimationClip.
        foreach (FieldInfo f in typeof(TowerStat).GetFields().Where(f => typeof(Object).IsAssignableFrom(f.FieldType)))
        {
            f.SetValue(stat, f.FieldType == typeof(Transform) ? new GameObject(f.Name).transform : f.FieldType == typeof(Animation) ? new GameObject(f.Name).AddComponent<Animation>() : new AnimationClip());
        }
        TowerStat copy = stat.Clone();
        foreach (FieldInfo f in typeof(TowerStat).GetFields())
        {
            object a = f.GetValue(stat), b = f.GetValue(copy);
            // Int arrays and the Slow, Dot and BuffStat parts must come back as new instances with
            // matching values, private ones such as the time set by SetTimeEnd included. Every
            // other field, including Unity object references, must be equal, which for live
            // objects means the same instance.
            if (a is int[] || a is Slow || a is Dot || a is BuffStat)
            {
                Assert.NotSame(a, b);
                if (a is int[] numbers) Assert.Equal(numbers, (int[])b);
                else foreach (FieldInfo inner in a.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) Assert.Equal(inner.GetValue(a), inner.GetValue(b));
            }
            else Assert.Equal(a, b);
        }

        MatShaderList list = new MatShaderList();
        Material first = new Material { name = "first" }, second = new Material { name = "second" };
        list.Add(first, new Shader());
        list.Add(second, new Shader());
        // Removing index 0 drops the first material together with its shader, leaving one of each
        // and a count of 1.
        list.RemoveAt(0);
        Assert.Equal(1, list.count);
        Assert.Same(second, list.mats.Single());
        Assert.Single(list.shaders);
    }

    [Fact]
    public void PartialCodesAndOtherSwitchValuesDoNotCount()
    {
        // The code 44 is accepted without making ads known, while longer text is refused.
        Assert.Equal("Valid Cheat!", CheatManager.didWeEnterACorrectCheat("44"));
        Assert.False(CheatManager.doWeKnowAboutAds());
        Assert.Equal("Invalid cheat", CheatManager.didWeEnterACorrectCheat("super small"));
        // The switch counts only for its own stored value, so the string ON leaves cheats off. Ads
        // are on until toggleAds turns them off.
        PlayerPrefs.SetString("areCheatsOn", "ON");
        Assert.False(CheatManager.areCheatsOn());
        Assert.True(CheatManager.areAdsOn());
        CheatManager.toggleAds(false);
        Assert.False(CheatManager.areAdsOn());
    }
}
