/*
 * Runs a 3D main menu: each frame it reads one touch or mouse click, raycasts into the scene, and
 * picks an action by the substring found in the hit collider's name. Actions start camera moves
 * and slide six menu buttons and four stats buttons through waypoint arrays on or off screen.
 * Camera moves either hand a named spline to the camera's Custom_SplineAnimator or, for map ends
 * and the return from maps, glide the camera itself toward a target transform with Slerp. Other
 * scripts steer it only through static methods that set flags, which the next Update consumes in a
 * fixed order. When a spline move ends, and at least 0.65 s after it began, MainMenuUI is told
 * which panel to show.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;



/// <summary>
/// Needs every public reference set in the inspector; the button, waypoint and prefab fields are
/// used without null checks.
/// </summary>
public class MainMenuManager : MonoBehaviour
{

    /// <summary>
    /// Shared result of every raycast in CheckForAButtonPress; only read within the same call that
    /// fills it.
    /// </summary>
    private RaycastHit hit = new RaycastHit();

    /// <summary>
    /// Like the other helper prefabs, Awake looks this one up by its name, or by its name plus
    /// "(Clone)", before making a new copy.
    /// </summary>
    public GameObject vibrationManagerPrefab;

    public GameObject TheLoadingScreenPrefab;
    public GameObject theFramesPerSecondPrefab;
    public GameObject theAppStatsPrefab;
    public GameObject theAudioManagerPrefab;

    /// <summary>
    /// Glide target for the "Menu_From_Maps" camera move and stored for "Menu_To_AppStats".
    /// </summary>
    public Transform menuPosition;
    /// <summary>
    /// While true, Update moves the camera toward tempPositionToGoTo each frame and clears this
    /// flag on arrival.
    /// </summary>
    private bool actuallyGoToTheMenu;
    /// <summary>
    /// Set by goToTheMenu("Menu_From_Maps"); Update sees it and cameraMoveSwitchCase clears it, so
    /// the glide starts once per request.
    /// </summary>
    private static bool actuallyGoToTheMenuStatic;
    /// <summary>
    /// Arrival tolerance, checked separately on the x, y and z position and on the rotation's x
    /// component.
    /// </summary>
    private float errorAllowedForMenu = .00002f;
    /// <summary>
    /// Grows by 4.018% per frame once the camera is inside speedUpNow; reset to .5 on arrival, so
    /// glides after the first start slower than this .77.
    /// </summary>
    private float actuallyGoToTheMenuSpeed = .77f;
    /// <summary>
    /// Distance on x and on z inside which the glide speeds up: 91 for First_Map, 113 for Last_Map,
    /// whenToStartSpeedUp for the menu.
    /// </summary>
    private float speedUpNow;

    private float whenToStartSpeedUp = 31.7f;

    /// <summary>
    /// Target transform of the current glide; only firstMap, lastMap or menuPosition are assigned
    /// to it.
    /// </summary>
    private Transform tempPositionToGoTo;

    public Transform firstMap;
    public Transform lastMap;

    public Spline menu_To_Shop_Spline;
    /// <summary>
    /// Passed as the second argument to goForward and goBackwards for the Options and Help splines;
    /// the other splines pass 0.
    /// </summary>
    public float optionsSplineSpeed = .2f;
    public Spline menu_To_Options;
    public Spline menu_To_Help;
    public Spline menu_To_Map0;
    public Spline Map0_To_Map1;

    public Camera theCamera;
    /// <summary>
    /// Set when a forward move starts (and by the backward Map0_To_Map1 move); Update keeps it set
    /// until a pending panel has been shown.
    /// </summary>
    public static bool doCameraMove;

    /// <summary>
    /// When true, Update shows whatGUIToTurnOn after the spline move reports arrival.
    /// </summary>
    private bool turningOnGUIAfterMovement;
    private string whatGUIToTurnOn;
    private float currentCameraPanSpeedMode;

    /// <summary>
    /// Written by Start from the saved preference and by setCameraPanSpeedMode.
    /// </summary>
    public static float currentCameraPanSpeedModeStatic = 2.0f; //2.0f big 0.13 small    //0.13 medium/fastest - max

    /// <summary>
    /// Set with shouldIGoToTheMenuOneShot by goToTheMenu; Update brings the main buttons back once
    /// the spline animator reports arrival.
    /// </summary>
    public static bool shouldIGoToTheMenu = false;
    /// <summary>
    /// Key for the backward switch in cameraMoveSwitchCase and for the map-end check when a glide
    /// arrives.
    /// </summary>
    public static string goToTheMenuFromThisLocation;

    //   various variables for moving the controls out of site.
    private bool shouldWeBemovingOurButtons = false;

    /// <summary>
    /// Current waypoint targets, one per menu button, chosen by CalculateNextButtonWayPoints.
    /// </summary>
    private Transform nextButton1Position;
    private Transform nextButton2Position;
    private Transform nextButton3Position;
    private Transform nextButton4Position;
    private Transform nextButton5Position;
    private Transform nextButton6Position;

    /// <summary>
    /// Button order used by the waypoint code: 1 follows Play, 2 Stats, 3 Options, 4 Shop, 5 Help,
    /// 6 Exit waypoints.
    /// </summary>
    public GameObject menuButton1;
    public GameObject menuButton2;
    public GameObject menuButton3;
    public GameObject menuButton4;
    public GameObject menuButton5;
    public GameObject menuButton6;

    /// <summary>
    /// Each array runs from the on-screen end at index 0 to the off-screen end at its last index;
    /// all six are indexed with the same counter and bounded by Exit's length, so each needs at
    /// least that many entries.
    /// </summary>
    public Transform[] Exit_On_Screen_To_Off_Screen;
    public Transform[] Help_On_Screen_To_Off_Screen;
    public Transform[] Options_On_Screen_To_Off_Screen;
    public Transform[] Play_On_Screen_To_Off_Screen;
    public Transform[] Shop_On_Screen_To_Off_Screen;
    public Transform[] Stats_On_Screen_To_Off_Screen;
    private bool movingButtonsOnScreen = false;
    /// <summary>
    /// Index of the next waypoint to load; counts up while leaving the screen and down while coming
    /// on.
    /// </summary>
    private int buttonWayPointPosition = 0;
    private float errorAllowedForButtons;
    /// <summary>
    /// Tight tolerance for the final waypoint so buttons settle exactly; the 1.1 value for
    /// in-between waypoints lets them switch target early and keep moving without stopping.
    /// </summary>
    private float errorAllowedButtonsClose = .007f;
    private float errorAllowedButtonsMoving = 1.1f;

    /// <summary>
    /// Touches are ignored until 0.9 s after Awake; the mouse path does not check this.
    /// </summary>
    private float timeToWait;

    //what to do for the app-stats

    public GameObject appStatsButton1;
    /// <summary>
    /// Order used by the stats waypoint code: 1 follows appStats, 2 back, 3 enemeyStats, 4
    /// towerStats waypoints.
    /// </summary>
    public GameObject appStatsButton2;
    public GameObject appStatsButton3;
    public GameObject appStatsButton4;

    /// <summary>
    /// Same layout as the main button arrays: index 0 on screen, last index off screen, all bounded
    /// by appStats_On_Screen_To_Off_Screen's length.
    /// </summary>
    public Transform[] appStats_On_Screen_To_Off_Screen;
    public Transform[] towerStats_On_Screen_To_Off_Screen;
    public Transform[] enemeyStats_On_Screen_To_Off_Screen;
    public Transform[] back_On_Screen_To_Off_Screen;
    private Transform appStatsButton1NextPositions;
    private Transform appStatsButton2NextPositions;
    private Transform appStatsButton3NextPositions;
    private Transform appStatsButton4NextPositions;
    private bool shouldWeBemovingOurButtonsAppStats = false;
    private bool movingButtonsOnScreenAppStats = false;
    private int buttonWayPointPositionAppStats = 0;
    private float errorAllowedForButtonsAppStats;
    //END
    private int amountOfTimeForButtonPressingGlitch = 2;
    /// <summary>
    /// Time before which new presses are ignored; each accepted press pushes it
    /// amountOfTimeForButtonPressingGlitch (2) seconds ahead.
    /// </summary>
    private float TimeDelayForButtonPressingGlitch = 0;

    /// <summary>
    /// Earliest time a pending panel may be shown; each camera move sets it 0.65 s ahead.
    /// </summary>
    private float guiTimeDelay = 0f;

    /// <summary>
    /// Set by goToTheMenu so the next Update runs one backward camera move; cameraMoveSwitchCase
    /// clears it.
    /// </summary>
    private static bool shouldIGoToTheMenuOneShot = false;

    /// <summary>
    /// Set by remoteMapSelection; Update clears it and runs one camera move with
    /// locationForRemoteMapSelection and goingForwardForRemoteMapSelection.
    /// </summary>
    public static bool oneShotForRemoteMapSelection = false;
    /// <summary>
    /// When true, the panel shown after a spline move is Map_Select with next/previous buttons, not
    /// whatGUIToTurnOn.
    /// </summary>
    public static bool areWeTurningOnMapGUIStuff = false;
    public static bool areWeTurningOnGUIForRemoteMapSelect = false;
    public static string locationForRemoteMapSelection = "";
    public static bool goingForwardForRemoteMapSelection = true;


    /// <summary>
    /// Order matters: input is read first, then pending panels, the camera glide, both button
    /// animations, and last the static flags set by other scripts, so a flag set during a frame is
    /// acted on in the next Update.
    /// </summary>
    void Update()
    {
        CheckForAButtonPress();

        if (doCameraMove) //this needs to be a separate boolean than shouldIGoToMenu
        {

            if (turningOnGUIAfterMovement || areWeTurningOnGUIForRemoteMapSelect)
            {
                // Waits both for the animator on Camera.main to report arrival and for
                // guiTimeDelay, so a panel never appears in the first 0.65 s of a move.
                if (Camera.main.GetComponent<Custom_SplineAnimator>().weAtOurLocation() && Time.time > guiTimeDelay)
                {

                    if (areWeTurningOnMapGUIStuff)
                    {
                        MainMenuUI.turnOnUI(true, "Map_Select");
                        MainMenuUI.setShowingNextOrPreviousButton(true);
                    }
                    else
                    {
                        MainMenuUI.turnOnUI(true, whatGUIToTurnOn);
                    }

                    // Cleared here only after the panel is shown; until then the check above
                    // repeats every frame.
                    doCameraMove = false;

                    if (areWeTurningOnMapGUIStuff)
                    {
                        areWeTurningOnMapGUIStuff = false;
                    }
                    if (areWeTurningOnGUIForRemoteMapSelect)
                    {
                        areWeTurningOnGUIForRemoteMapSelect = false;
                    }

                }
            }
            else
            {
                // No panel is pending, so the flag is dropped at once.
                doCameraMove = false;
            }
        }

        if (actuallyGoToTheMenu)
        {
            // Speed-up only when both x and z are within speedUpNow; starting at .77 speed, ten
            // such frames give .77 × 1.04018^10 ≈ 1.14.
            if (Mathf.Abs(theCamera.transform.position.x - tempPositionToGoTo.position.x) < speedUpNow)
            {
                if (Mathf.Abs(theCamera.transform.position.z - tempPositionToGoTo.position.z) < speedUpNow)
                {
                    actuallyGoToTheMenuSpeed += actuallyGoToTheMenuSpeed * .04018f;
                }
            }

            // Slerp with t = deltaTime × speed covers that fraction of the remaining gap each
            // frame, so the camera eases in; at 60 fps and speed .77 that is about 1.3% per frame.
            // Vector3.Slerp treats positions as vectors from the world origin, so the path bends
            // around it instead of running straight.
            theCamera.transform.rotation = Quaternion.Slerp(theCamera.transform.rotation, tempPositionToGoTo.rotation, Time.deltaTime * actuallyGoToTheMenuSpeed);
            theCamera.transform.position = Vector3.Slerp(theCamera.transform.position, tempPositionToGoTo.position, Time.deltaTime * actuallyGoToTheMenuSpeed);

            // Arrival needs all three position axes and the rotation's x component within .00002;
            // the speed-up keeps this reachable because the per-frame fraction keeps growing.
            if (Mathf.Abs(theCamera.transform.position.x - tempPositionToGoTo.position.x) < errorAllowedForMenu)
            {
                if (Mathf.Abs(theCamera.transform.position.y - tempPositionToGoTo.position.y) < errorAllowedForMenu)
                {
                    if (Mathf.Abs(theCamera.transform.position.z - tempPositionToGoTo.position.z) < errorAllowedForMenu)
                    {
                        if (Mathf.Abs(theCamera.transform.rotation.x - tempPositionToGoTo.rotation.x) < errorAllowedForMenu)
                        {
                            actuallyGoToTheMenu = false;
                            actuallyGoToTheMenuSpeed = .5f;

                            // A glide to either map end shows the map selection panel; the
                            // "Menu_From_Maps" case overwrites this location first, so returning
                            // to the menu shows nothing here.
                            if (goToTheMenuFromThisLocation == "Last_Map" || goToTheMenuFromThisLocation == "First_Map")
                            {
                                MainMenuUI.turnOnUI(true, "Map_Select");
                                MainMenuUI.setShowingNextOrPreviousButton(true);
                            }
                        }
                    }
                }
            }
        }

        // Rotation moves at 4× and position at 2.5× deltaTime, so buttons turn faster than they
        // travel.
        if (shouldWeBemovingOurButtons)
        {
            menuButton6.transform.rotation = Quaternion.Slerp(menuButton6.transform.rotation, nextButton6Position.rotation, Time.deltaTime * 4.0f);
            menuButton6.transform.position = Vector3.Slerp(menuButton6.transform.position, nextButton6Position.position, Time.deltaTime * 2.5f);

            menuButton5.transform.rotation = Quaternion.Slerp(menuButton5.transform.rotation, nextButton5Position.rotation, Time.deltaTime * 4.0f);
            menuButton5.transform.position = Vector3.Slerp(menuButton5.transform.position, nextButton5Position.position, Time.deltaTime * 2.5f);

            menuButton4.transform.rotation = Quaternion.Slerp(menuButton4.transform.rotation, nextButton4Position.rotation, Time.deltaTime * 4.0f);
            menuButton4.transform.position = Vector3.Slerp(menuButton4.transform.position, nextButton4Position.position, Time.deltaTime * 2.5f);

            menuButton3.transform.rotation = Quaternion.Slerp(menuButton3.transform.rotation, nextButton3Position.rotation, Time.deltaTime * 4.0f);
            menuButton3.transform.position = Vector3.Slerp(menuButton3.transform.position, nextButton3Position.position, Time.deltaTime * 2.5f);

            menuButton2.transform.rotation = Quaternion.Slerp(menuButton2.transform.rotation, nextButton2Position.rotation, Time.deltaTime * 4.0f);
            menuButton2.transform.position = Vector3.Slerp(menuButton2.transform.position, nextButton2Position.position, Time.deltaTime * 2.5f);

            menuButton1.transform.rotation = Quaternion.Slerp(menuButton1.transform.rotation, nextButton1Position.rotation, Time.deltaTime * 4.0f);
            menuButton1.transform.position = Vector3.Slerp(menuButton1.transform.position, nextButton1Position.position, Time.deltaTime * 2.5f);

             // Only the Exit button's x distance decides when all six buttons move on to the next
             // waypoint; the others are assumed to keep pace.
             if (Mathf.Abs(menuButton6.transform.position.x - nextButton6Position.position.x) < errorAllowedForButtons)
            {
                CalculateNextButtonWayPoints();
            }

            // Colliders come back once Exit is within .15 of its target on x, which can be before
            // the last waypoint is reached.
            if (movingButtonsOnScreen)
            {
                if (Mathf.Abs(menuButton6.transform.position.x - nextButton6Position.position.x) < .15f)
                {
                    turnOnButtonColliders();
                }
            }
        }

        if (shouldWeBemovingOurButtonsAppStats)
        {
            appStatsButton1.transform.rotation = Quaternion.Slerp(appStatsButton1.transform.rotation, appStatsButton1NextPositions.rotation, Time.deltaTime * 4.0f);
            appStatsButton1.transform.position = Vector3.Slerp(appStatsButton1.transform.position, appStatsButton1NextPositions.position, Time.deltaTime * 2.5f);

            appStatsButton2.transform.rotation = Quaternion.Slerp(appStatsButton2.transform.rotation, appStatsButton2NextPositions.rotation, Time.deltaTime * 4.0f);
            appStatsButton2.transform.position = Vector3.Slerp(appStatsButton2.transform.position, appStatsButton2NextPositions.position, Time.deltaTime * 2.5f);

            appStatsButton3.transform.rotation = Quaternion.Slerp(appStatsButton3.transform.rotation, appStatsButton3NextPositions.rotation, Time.deltaTime * 4.0f);
            appStatsButton3.transform.position = Vector3.Slerp(appStatsButton3.transform.position, appStatsButton3NextPositions.position, Time.deltaTime * 2.5f);

            appStatsButton4.transform.rotation = Quaternion.Slerp(appStatsButton4.transform.rotation, appStatsButton4NextPositions.rotation, Time.deltaTime * 4.0f);
            appStatsButton4.transform.position = Vector3.Slerp(appStatsButton4.transform.position, appStatsButton4NextPositions.position, Time.deltaTime * 2.5f);

            // The stats group advances on button 1's y distance only.
            if (Mathf.Abs(appStatsButton1.transform.position.y - appStatsButton1NextPositions.position.y) < errorAllowedForButtonsAppStats)
            {
                CalculateNextAppStatsButtonWayPoints();
            }
        }

        // Flag raised by staticReference_turnButtonCollidersOn, letting other scripts re-enable
        // the menu buttons without a reference to this component.
        if (letsTurnOnButtonCollidersStaticRefernence)
        {
            letsTurnOnButtonCollidersStaticRefernence = false;
            toggleButtonColliders(true);
        }

        if (actuallyGoToTheMenuStatic)
        {
            // The "Menu_From_Maps" case clears actuallyGoToTheMenuStatic, so this runs once per
            // request.
            cameraMoveSwitchCase(true, "Menu_From_Maps");
        }

        // The else-if means the button return is not checked in the frame the backward move
        // starts; later frames bring the buttons back once the animator reports arrival.
        if (shouldIGoToTheMenuOneShot)
        {
            cameraMoveSwitchCase(false, "na");
        }
        else if (shouldIGoToTheMenu && Camera.main.GetComponent<Custom_SplineAnimator>().weAtOurLocation()) // we are trusting that this check will complete before we even attempt to move the buttons again- with that in mind some buttons05-30-2015 nothing has broken
        {
            shouldIGoToTheMenu = false;
            moveTheButtons(false);
        }

        if (oneShotForRemoteMapSelection)
        {
            oneShotForRemoteMapSelection = false;
            // Forward or backward chooses which switch in cameraMoveSwitchCase reads the location;
            // backward reads goToTheMenuFromThisLocation, which remoteMapSelection set to the same
            // string.
            cameraMoveSwitchCase(goingForwardForRemoteMapSelection, locationForRemoteMapSelection);
        }
    }








    /// <summary>
    /// Forward moves take their destination from whereToForForward; backward moves ignore it and
    /// use goToTheMenuFromThisLocation. Both set the animator speed from the saved preference
    /// (default .13) and push guiTimeDelay ahead. A name with no case moves nothing but still
    /// updates those values.
    /// </summary>
    private void cameraMoveSwitchCase(bool goingForward, string whereToForForward)
    {
        if (goingForward)
        {
            // Speed is applied before goForward so the new move uses it.
            Camera.main.GetComponent<Custom_SplineAnimator>().setSpeed(PlayerPrefs.GetFloat("theCameraPanSpeedMode", .13f));
            switch (whereToForForward)
            {
                case "Menu_To_Map0":
                    theCamera.GetComponent<Custom_SplineAnimator>().goForward(menu_To_Map0, 0);
                    break;
                case "Menu_To_Shop":
                    theCamera.GetComponent<Custom_SplineAnimator>().goForward(menu_To_Shop_Spline, 0);
                    break;
                case "Menu_To_Options":
                    // Options and Help pass optionsSplineSpeed where the other splines pass 0.
                    theCamera.GetComponent<Custom_SplineAnimator>().goForward(menu_To_Options, optionsSplineSpeed);
                    break;
                case "Menu_To_Help":
                    theCamera.GetComponent<Custom_SplineAnimator>().goForward(menu_To_Help, optionsSplineSpeed);
                    break;
                case "Map0_To_Map1":
                    theCamera.GetComponent<Custom_SplineAnimator>().goForward(Map0_To_Map1, 0);
                    break;
                case "Map1_To_Map2":
                    break;
                // Uses the camera's own glide instead of a spline; the larger speedUpNow (91)
                // starts the speed-up far from the target.
                case "First_Map":
                    tempPositionToGoTo = firstMap;
                    actuallyGoToTheMenu = true;
                    turningOnGUIAfterMovement = true;
                    speedUpNow = 91.0f;
                    break;
                case "Menu":
                    turningOnGUIAfterMovement = false;
                    // Forward "Menu" only sends the main buttons off screen.
                    moveTheButtons(true);
                    break;
                // Glides back to menuPosition while bringing the main buttons on screen; clearing
                // actuallyGoToTheMenuStatic stops Update from re-entering this case every frame.
                case "Menu_From_Maps":
                    tempPositionToGoTo = menuPosition;
                    turningOnGUIAfterMovement = false;
                    actuallyGoToTheMenu = true;
                    actuallyGoToTheMenuStatic = false;
                    moveTheButtons(false);
                    speedUpNow = whenToStartSpeedUp;
                    turningOnGUIAfterMovement = false;
                    // Replaces the map-end location so the arrival check in Update does not turn
                    // on Map_Select.
                    goToTheMenuFromThisLocation = "what";
                    goToTheMenuFromThisLocation = "what";
                    break;
            }

            guiTimeDelay = Time.time + 0.65f;

            // Lets the panel check in Update run; it drops this flag straight away unless a panel
            // is pending.
            doCameraMove = true;
        }
        else
        {
            Camera.main.GetComponent<Custom_SplineAnimator>().setSpeed(PlayerPrefs.GetFloat("theCameraPanSpeedMode", .13f));
            switch (goToTheMenuFromThisLocation)
            {
                case "Menu_To_Map0":
                    theCamera.GetComponent<Custom_SplineAnimator>().goBackwards(menu_To_Map0, 0);
                    break;
                case "Menu_To_Shop":
                    theCamera.GetComponent<Custom_SplineAnimator>().goBackwards(menu_To_Shop_Spline, 0);
                    break;
                case "Menu_To_Options":
                    theCamera.GetComponent<Custom_SplineAnimator>().goBackwards(menu_To_Options, optionsSplineSpeed);
                    break;
                case "Menu_To_Help":
                    theCamera.GetComponent<Custom_SplineAnimator>().goBackwards(menu_To_Help, optionsSplineSpeed);
                    break;
                case "Map0_To_Map1":
                    theCamera.GetComponent<Custom_SplineAnimator>().goBackwards(Map0_To_Map1, 0);
                    // Only this backward spline sets doCameraMove, so a remote map step back can
                    // show Map_Select after arrival.
                    doCameraMove = true;
                    break;
                case "Map1_To_Map2":
                    break;
                case "Last_Map":
                    tempPositionToGoTo = lastMap;
                    actuallyGoToTheMenu = true;
                    turningOnGUIAfterMovement = true;
                    // Backward end of the maps: glide to lastMap, with the speed-up starting
                    // within 113 units.
                    speedUpNow = 113.0f;
                    break;
                case "Menu":
                    turningOnGUIAfterMovement = false;
                    moveTheButtons(false);
                    break;
                // Brings the stats buttons back on screen and clears both menu-return flags, so
                // Update does not also call moveTheButtons(false) for the main buttons.
                case "Menu_To_AppStats":
                    tempPositionToGoTo = menuPosition;
                    shouldIGoToTheMenu = false;
                    shouldIGoToTheMenuOneShot = false;
                    moveTheAppStatsButtons(false);
                    speedUpNow = whenToStartSpeedUp;
                    turningOnGUIAfterMovement = false;
                    break;
            }

            guiTimeDelay = Time.time + 0.65f;

            // Clears the one-shot so Update runs the backward move only once per goToTheMenu call.
            shouldIGoToTheMenuOneShot = false;
        }
    }

    /// <summary>
    /// Static fields keep their values between scene loads, so they are reset here; the placeholder
    /// strings match no switch case.
    /// </summary>
    void Start()
    {

        shouldIGoToTheMenu = false;
        goToTheMenuFromThisLocation = "blah";
        whatGUIToTurnOn = "blah";
        // Copies the saved pan speed (default .13) into both the instance and the static field.
        currentCameraPanSpeedMode = PlayerPrefs.GetFloat("theCameraPanSpeedMode", .13f);
        currentCameraPanSpeedModeStatic = currentCameraPanSpeedMode;
        // Starts the main buttons at their off-screen end and walks them on screen.
        moveTheButtons(false);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Runs for as long as this component's GameObject stays active.
        StartCoroutine(ClearUpMemoryCoroutine());
    }

    /// <summary>
    /// For each helper prefab, GameObject.Find checks the plain name and the "(Clone)" suffix that
    /// Instantiate adds, so reloading the menu scene does not make a second copy.
    /// </summary>
    void Awake()
    {
        if (GameObject.Find(TheLoadingScreenPrefab.name) != null || GameObject.Find(TheLoadingScreenPrefab.name + "(Clone)") != null)
        {
            // An existing loading screen is stopped instead of making a new one.
            TheLoadingScreen.StopLoading();
        }
        else
        {
            Instantiate(TheLoadingScreenPrefab);
        }


        if (GameObject.Find(vibrationManagerPrefab.name) != null || GameObject.Find(vibrationManagerPrefab.name + "(Clone)") != null)
        {
        }
        else
        {
            Instantiate(vibrationManagerPrefab);
        }

        if (GameObject.Find(theAppStatsPrefab.name) != null || GameObject.Find(theAppStatsPrefab.name + "(Clone)") != null)
        {
        }
        else
        {
            Instantiate(theAppStatsPrefab);
        }

        // The FPS display is created only when the saved "showFPS" flag is 1, which is also its
        // default.
        if (PlayerPrefs.GetInt("showFPS", 1) == 1)
        {
            if (GameObject.Find(theFramesPerSecondPrefab.name) != null || GameObject.Find(theFramesPerSecondPrefab.name + "(Clone)") != null)
            {
            }
            else
            {
                Instantiate(theFramesPerSecondPrefab);
            }
        }
        if (GameObject.Find(theAudioManagerPrefab.name) != null || GameObject.Find(theAudioManagerPrefab.name + "(Clone)") != null)
        {
        }
        else
        {
            Instantiate(theAudioManagerPrefab);
        }
        // Restores normal time in case an earlier scene left it paused or scaled.
        Time.timeScale = 1;
        timeToWait = Time.time + 0.9f;
        // Collects before and after unloading unused assets so objects released by the unload can
        // be collected as well.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Repeats every 13 seconds: unload unused assets, then collect.
    /// </summary>
    IEnumerator ClearUpMemoryCoroutine()
    {
        while (true)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            yield return new WaitForSeconds(13.0f);
        }
    }

    /// <summary>
    /// Touch input is handled only when exactly one finger is down; otherwise a left mouse press is
    /// used. The first branch whose name substring matches wins, so order matters: any name
    /// containing "Stats" goes to the Stats branch before the AppStat, TowerStat and Enemy Stat
    /// checks are reached.
    /// </summary>
    private void CheckForAButtonPress()
    {
        if (Input.touchCount == 1)
        {
            if (Physics.Raycast(theCamera.ScreenPointToRay(Input.GetTouch(0).position), out hit))
            {
                // Touch presses are ignored until 0.9 s after Awake.
                if (timeToWait < Time.time)
                {
                    // Every main-menu branch is skipped while the app stats panel is showing.
                    if (hit.collider.name.Contains("Play") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        doCameraChange("Menu_To_Map0");
                        // Set after doCameraChange; Update only reads it on a later frame, so the
                        // order here does not matter for that frame.
                        turningOnGUIAfterMovement = true;
                        whatGUIToTurnOn = "Map_Select";
                        moveTheButtons(true);
                    }
                    else if (hit.collider.name.Contains("Stats") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        // Stats has no camera move: the main buttons leave and the stats buttons
                        // come on screen.
                        moveTheButtons(true);
                        moveTheAppStatsButtons(false);
                    }
                    else if (hit.collider.name.Contains("Options") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        doCameraChange("Menu_To_Options");
                        turningOnGUIAfterMovement = true;
                        whatGUIToTurnOn = "Options";
                        moveTheButtons(true);
                    }
                    else if (hit.collider.name.Contains("Help") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        doCameraChange("Menu_To_Help");
                        turningOnGUIAfterMovement = true;
                        whatGUIToTurnOn = "Help";
                        moveTheButtons(true);
                    }
                    else if (hit.collider.name.Contains("Exit") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        // Exit only disables the menu colliders and shows the confirm panel; the
                        // buttons stay where they are.
                        toggleButtonColliders(false);
                        MainMenuUI.turnOnUI(true, "Confirm_Exit");
                    }
                    else if (hit.collider.name.Contains("Shop") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        doCameraChange("Menu_To_Shop");
                        turningOnGUIAfterMovement = true;
                        whatGUIToTurnOn = "Shop";
                        moveTheButtons(true);
                    }
                    //  HOTKEYS
                    else if (hit.collider.name.Contains("AppStat") && TimeDelayForButtonPressingGlitch < Time.time)
                    {
                        // Stats buttons respond only while none of the three stats panels is
                        // showing.
                        if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                        {
                            playHapticFeedback();
                            TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                            MainMenuUI.turnOnUI(true, "stats_appStats");
                            // Shows the panel and sends the stats buttons off screen.
                            moveTheAppStatsButtons(true);
                            return;
                        }
                    }
                    else if (hit.collider.name.Contains("Back") && TimeDelayForButtonPressingGlitch < Time.time)
                    {
                        if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                        {
                            playHapticFeedback();
                            TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                            // Back sends the stats buttons off and brings the main menu buttons
                            // back on.
                            moveTheAppStatsButtons(true);
                            moveTheButtons(false);
                            return;
                        }
                    }
                    else if (hit.collider.name.Contains("TowerStat") && TimeDelayForButtonPressingGlitch < Time.time)
                    {
                        if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                        {
                            playHapticFeedback();
                            TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                            MainMenuUI.turnOnUI(true, "stats_towerStats");

                            moveTheAppStatsButtons(true);
                            return;
                        }
                    }
                    else if (hit.collider.name.Contains("Enemy Stat") && TimeDelayForButtonPressingGlitch < Time.time)
                    {
                        if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                        {
                            playHapticFeedback();
                            TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                            MainMenuUI.turnOnUI(true, "stats_enemyStats");
                            moveTheAppStatsButtons(true);
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(theCamera.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.collider.name.Contains("Play") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                {
                    playHapticFeedback();
                    TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                    doCameraChange("Menu_To_Map0");
                    turningOnGUIAfterMovement = true;
                    whatGUIToTurnOn = "Map_Select";
                    moveTheButtons(true);
                }
                else if (hit.collider.name.Contains("Stats") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                {
                    playHapticFeedback();
                    TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                    moveTheButtons(true);
                    moveTheAppStatsButtons(false);
                }
                else if (hit.collider.name.Contains("Options") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                {
                    playHapticFeedback();
                    TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                    doCameraChange("Menu_To_Options");
                    turningOnGUIAfterMovement = true;
                    whatGUIToTurnOn = "Options";
                    moveTheButtons(true);
                }
                else if (hit.collider.name.Contains("Help") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                {
                    playHapticFeedback();
                    TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                    doCameraChange("Menu_To_Help");
                    turningOnGUIAfterMovement = true;
                    whatGUIToTurnOn = "Help";
                    moveTheButtons(true);
                }
                else if (hit.collider.name.Contains("Exit") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                {
                    playHapticFeedback();
                    TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                    toggleButtonColliders(false);
                    MainMenuUI.turnOnUI(true, "Confirm_Exit");
                }
                else if (hit.collider.name.Contains("Shop") && TimeDelayForButtonPressingGlitch < Time.time && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                {
                    playHapticFeedback();
                    TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                    doCameraChange("Menu_To_Shop");
                    turningOnGUIAfterMovement = true;
                    whatGUIToTurnOn = "Shop";
                    moveTheButtons(true);
                }
                //  HOTKEYS Replicate code from above for consistency
                else if (hit.collider.name.Contains("AppStat") && TimeDelayForButtonPressingGlitch < Time.time)
                {
                    if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        MainMenuUI.turnOnUI(true, "stats_appStats");
                        moveTheAppStatsButtons(true);
                        return;
                    }
                }
                else if (hit.collider.name.Contains("Back") && TimeDelayForButtonPressingGlitch < Time.time)
                {
                    if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        moveTheAppStatsButtons(true);
                        moveTheButtons(false);
                        return;
                    }
                }
                else if (hit.collider.name.Contains("TowerStat") && TimeDelayForButtonPressingGlitch < Time.time)
                {
                    if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        MainMenuUI.turnOnUI(true, "stats_towerStats");
                        moveTheAppStatsButtons(true);
                        return;
                    }
                }
                else if (hit.collider.name.Contains("Enemy Stat") && TimeDelayForButtonPressingGlitch < Time.time)
                {
                    if (MainMenuUI.whatGUIAreWeShowing() != "stats_towerStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_enemyStats" && MainMenuUI.whatGUIAreWeShowing() != "stats_appStats")
                    {
                        playHapticFeedback();
                        TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                        MainMenuUI.turnOnUI(true, "stats_enemyStats");
                        moveTheAppStatsButtons(true);
                        return;
                    }
                }
                else if (hit.collider.name.Contains("adsasdas") && TimeDelayForButtonPressingGlitch < Time.time)
                {
                    playHapticFeedback();
                    TimeDelayForButtonPressingGlitch = Time.time + amountOfTimeForButtonPressingGlitch;
                }
            }
        }
    }

    /// <summary>
    /// Always a forward move.
    /// </summary>
    private void doCameraChange(string WhereTo)
    {
        cameraMoveSwitchCase(true, WhereTo);
    }

    /// <summary>
    /// Called from other scripts. "Menu_From_Maps" starts the camera glide on the next Update; any
    /// other string selects the backward spline and also flags the main buttons to return once the
    /// move has arrived.
    /// </summary>
    public static void goToTheMenu(string fromThisLocation)
    {
        // Clears the Map_Select flag so the return to the menu does not reopen map selection.
        areWeTurningOnMapGUIStuff = false;

        if (fromThisLocation =="Menu_From_Maps")
        {
            actuallyGoToTheMenuStatic = true;
        }
        else
        {
            shouldIGoToTheMenu = true;
            shouldIGoToTheMenuOneShot = true;
            goToTheMenuFromThisLocation = fromThisLocation;
        }
    }

    /// <summary>
    /// Off screen starts at waypoint 0 and counts up; on screen starts at the last waypoint and
    /// counts down, activating the buttons first so they are visible while moving. The first target
    /// is loaded at once.
    /// </summary>
    private void moveTheButtons(bool movingOffScreen)
    {

        if (movingOffScreen)
        {
            buttonWayPointPosition = 0;
            movingButtonsOnScreen = false;
        }
        else
        {
            // Uses Exit's array length as the shared waypoint count.
            buttonWayPointPosition = (Exit_On_Screen_To_Off_Screen.Length - 1);
            movingButtonsOnScreen = true;
            menuButton1.SetActive(true);
            menuButton2.SetActive(true);
            menuButton3.SetActive(true);
            menuButton4.SetActive(true);
            menuButton5.SetActive(true);
            menuButton6.SetActive(true);
        }
        CalculateNextButtonWayPoints();
    }

    /// <summary>
    /// Loads the next waypoint or ends the move. Example with three waypoints coming on screen:
    /// indices 2, 1, 0 (tolerance 1.1, 1.1, then .007), then the move ends and colliders are
    /// enabled. Going off screen: 0, 1, 2 with .007 on the last, then the buttons are deactivated.
    /// </summary>
    private void CalculateNextButtonWayPoints()
    {

        if (movingButtonsOnScreen)
        {

            if (buttonWayPointPosition >= 0)
            {
                nextButton6Position = Exit_On_Screen_To_Off_Screen[buttonWayPointPosition];
                nextButton5Position = Help_On_Screen_To_Off_Screen[buttonWayPointPosition];
                nextButton4Position = Shop_On_Screen_To_Off_Screen[buttonWayPointPosition];
                nextButton3Position = Options_On_Screen_To_Off_Screen[buttonWayPointPosition];
                nextButton2Position = Stats_On_Screen_To_Off_Screen[buttonWayPointPosition];
                nextButton1Position = Play_On_Screen_To_Off_Screen[buttonWayPointPosition];
                shouldWeBemovingOurButtons = true;
                if (buttonWayPointPosition == 0)
                {
                    errorAllowedForButtons = errorAllowedButtonsClose;
                }
                else
                {
                    errorAllowedForButtons = errorAllowedButtonsMoving;
                }
                // Drops to -1 after index 0, which sends the next call to the finish branch.
                buttonWayPointPosition--;
            }
            else
            {
                shouldWeBemovingOurButtons = false;
                buttonWayPointPosition = 0;
                movingButtonsOnScreen = false;
                turnOnButtonColliders();
            }
        }
        else if (buttonWayPointPosition < Exit_On_Screen_To_Off_Screen.Length)
        {
            // Colliders stay off for the whole off-screen move so the buttons cannot be pressed
            // mid-flight.
            menuButton1.collider.enabled = false;
            menuButton2.collider.enabled = false;
            menuButton3.collider.enabled = false;
            menuButton4.collider.enabled = false;
            menuButton5.collider.enabled = false;
            menuButton6.collider.enabled = false;

            nextButton6Position = Exit_On_Screen_To_Off_Screen[buttonWayPointPosition];
            nextButton5Position = Help_On_Screen_To_Off_Screen[buttonWayPointPosition];
            nextButton4Position = Shop_On_Screen_To_Off_Screen[buttonWayPointPosition];
            nextButton3Position = Options_On_Screen_To_Off_Screen[buttonWayPointPosition];
            nextButton2Position = Stats_On_Screen_To_Off_Screen[buttonWayPointPosition];
            nextButton1Position = Play_On_Screen_To_Off_Screen[buttonWayPointPosition];
            buttonWayPointPosition++;
            shouldWeBemovingOurButtons = true;

            // The counter has already been raised, so Length here means the target just loaded is
            // the last waypoint.
            if (buttonWayPointPosition == Exit_On_Screen_To_Off_Screen.Length)
            {
                errorAllowedForButtons = errorAllowedButtonsClose;
            }
            else
            {
                errorAllowedForButtons = errorAllowedButtonsMoving;
            }
        }
        else
        {
            // After the off-screen end the buttons are deactivated and the counter reset for the
            // next move.
            shouldWeBemovingOurButtons = false;
            buttonWayPointPosition = 0;
            menuButton1.SetActive(false);
            menuButton2.SetActive(false);
            menuButton3.SetActive(false);
            menuButton4.SetActive(false);
            menuButton5.SetActive(false);
            menuButton6.SetActive(false);
        }
    }
    /**
     * APP-STATS BUTTONS
     */
    private void moveTheAppStatsButtons(bool movingOffScreen)
    {

        // Same scheme as moveTheButtons for the four stats buttons, except that coming on screen
        // enables their colliders at the start rather than near the end.
        if (movingOffScreen)
        {
            buttonWayPointPositionAppStats = 0;
            movingButtonsOnScreenAppStats = false;
        }
        else
        {
            buttonWayPointPositionAppStats = (appStats_On_Screen_To_Off_Screen.Length - 1);
            movingButtonsOnScreenAppStats = true;
            appStatsButton1.collider.enabled = true;
            appStatsButton2.collider.enabled = true;
            appStatsButton3.collider.enabled = true;
            appStatsButton4.collider.enabled = true;
            appStatsButton1.SetActive(true);
            appStatsButton2.SetActive(true);
            appStatsButton3.SetActive(true);
            appStatsButton4.SetActive(true);
        }
        CalculateNextAppStatsButtonWayPoints();
    }

    /// <summary>
    /// Walks the stats waypoints exactly as CalculateNextButtonWayPoints does for the main buttons;
    /// finishing the on-screen walk leaves colliders alone since they were enabled when it began.
    /// </summary>
    private void CalculateNextAppStatsButtonWayPoints()
    {

        if (movingButtonsOnScreenAppStats)
        {

            if (buttonWayPointPositionAppStats >= 0)
            {
                appStatsButton1NextPositions = appStats_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
                appStatsButton2NextPositions = back_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
                appStatsButton3NextPositions = enemeyStats_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
                appStatsButton4NextPositions = towerStats_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
                shouldWeBemovingOurButtonsAppStats = true;
                if (buttonWayPointPositionAppStats == 0)
                {
                    errorAllowedForButtonsAppStats = errorAllowedButtonsClose;
                }
                else
                {
                    errorAllowedForButtonsAppStats = errorAllowedButtonsMoving;
                }
                buttonWayPointPositionAppStats--;
            }
            else
            {
                shouldWeBemovingOurButtonsAppStats = false;
                buttonWayPointPositionAppStats = 0;
                movingButtonsOnScreenAppStats = false;
            }
        }
        else if (buttonWayPointPositionAppStats < appStats_On_Screen_To_Off_Screen.Length)
        {
            appStatsButton1.collider.enabled = false;
            appStatsButton2.collider.enabled = false;
            appStatsButton3.collider.enabled = false;
            appStatsButton4.collider.enabled = false;

            appStatsButton1NextPositions = appStats_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
            appStatsButton2NextPositions = back_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
            appStatsButton3NextPositions = enemeyStats_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
            appStatsButton4NextPositions = towerStats_On_Screen_To_Off_Screen[buttonWayPointPositionAppStats];
            buttonWayPointPositionAppStats++;
            shouldWeBemovingOurButtonsAppStats = true;

            if (buttonWayPointPositionAppStats == appStats_On_Screen_To_Off_Screen.Length)
            {
                errorAllowedForButtonsAppStats = errorAllowedButtonsClose;
            }
            else
            {
                errorAllowedForButtonsAppStats = errorAllowedButtonsMoving;
            }
        }
        else
        {
            shouldWeBemovingOurButtonsAppStats = false;
            buttonWayPointPositionAppStats = 0;
            appStatsButton1.SetActive(false);
            appStatsButton2.SetActive(false);
            appStatsButton3.SetActive(false);
            appStatsButton4.SetActive(false);
        }
    }


    /// <summary>
    /// Used as the on-screen walk nears or reaches its end.
    /// </summary>
    private void turnOnButtonColliders()
    {
        menuButton1.collider.enabled = true;
        menuButton2.collider.enabled = true;
        menuButton3.collider.enabled = true;
        menuButton4.collider.enabled = true;
        menuButton5.collider.enabled = true;
        menuButton6.collider.enabled = true;
    }


    /// <summary>
    /// Only stores the value in the static field.
    /// </summary>
    public static void setCameraPanSpeedMode(float whatMode)
    {
        currentCameraPanSpeedModeStatic = whatMode;
    }

    /// <summary>
    /// Called from other scripts to step between maps. Middle maps use a spline and flag Map_Select
    /// to reappear after arrival; the map ends use the camera glide, whose arrival shows Map_Select
    /// itself. First_Map has a case only in the forward switch and Last_Map only in the backward
    /// one, so playInverse must be false for First_Map and true for Last_Map.
    /// </summary>
    public static void remoteMapSelection(string whatMapNext, bool playInverse)
    {
        if (whatMapNext != "Last_Map" && whatMapNext != "First_Map")
        {
            goToTheMenuFromThisLocation = whatMapNext;
            oneShotForRemoteMapSelection = true;
            areWeTurningOnMapGUIStuff = true;
            areWeTurningOnGUIForRemoteMapSelect = true;
            locationForRemoteMapSelection = whatMapNext;
        }
        else
        {
            locationForRemoteMapSelection = whatMapNext;
            goToTheMenuFromThisLocation = whatMapNext;
            oneShotForRemoteMapSelection = true;
        }

        // playInverse selects the backward switch, which reads goToTheMenuFromThisLocation set
        // above.
        if (playInverse)
        {
            goingForwardForRemoteMapSelection = false;
        }
        else
        {
            goingForwardForRemoteMapSelection = true;
        }
    }

    /// <summary>
    /// One short haptic pulse per accepted press.
    /// </summary>
    private void playHapticFeedback()
    {
        VibrationManager.playVibration(VibrationType.HapticFeedback);
    }

    /// <summary>
    /// Used to lock the menu while the exit confirmation is shown and to unlock it from the static
    /// request.
    /// </summary>
    private void toggleButtonColliders(bool turningOn)
    {
        if (turningOn)
        {
            menuButton1.collider.enabled = true;
            menuButton2.collider.enabled = true;
            menuButton3.collider.enabled = true;
            menuButton4.collider.enabled = true;
            menuButton5.collider.enabled = true;
            menuButton6.collider.enabled = true;
        }
        else
        {
            menuButton1.collider.enabled = false;
            menuButton2.collider.enabled = false;
            menuButton3.collider.enabled = false;
            menuButton4.collider.enabled = false;
            menuButton5.collider.enabled = false;
            menuButton6.collider.enabled = false;
        }
    }

    /// <summary>
    /// Read and cleared by Update, which then enables the six menu colliders.
    /// </summary>
    public static bool letsTurnOnButtonCollidersStaticRefernence = false;
    /// <summary>
    /// Sets the flag for the next Update and also forces a garbage collection.
    /// </summary>
    public static void staticReference_turnButtonCollidersOn() {
        letsTurnOnButtonCollidersStaticRefernence = true;
        System.GC.Collect();
    }


}
