/*
 * Draws every main-menu overlay screen with Unity's immediate-mode GUI and handles the touch input
 * those screens need. Other code chooses a screen by setting the static WhatAmIShowing and
 * onOrOff, usually through turnOnUI. Each Update copies those into letsShow and ShowTheGUI, and
 * OnGUI then branches on letsShow to draw map selection, the upgrade shop, options, help, the
 * stats pages, exit confirmation or the hidden cheat menu. Update also turns horizontal swipes
 * into map changes and vertical flicks into a decaying scroll speed that the scrollable panels
 * share through scrollPosition and maxPosition. Settings are loaded from PlayerPrefs in Awake and
 * are saved and reapplied while Options is open. App stats are fetched through AppStatsManager,
 * with a restart after 10 seconds.
 */
using System;
using UnityEngine;


public class MainMenuUI : MonoBehaviour
{


    #region Variables
    /// <summary>
    /// Counts taps on the hidden "." button at the bottom of the help scroll content. When it
    /// reaches 2, a second hidden button opens the cheat menu. Closing help or cheats resets it to
    /// 0, so both taps have to be repeated on every visit.
    /// </summary>
    private int firstStageForCheatMenu = 0;
    /// <summary>
    /// Refreshed from the static onOrOff at each Update. When false, OnGUI draws nothing and Update
    /// resets the map index to 0, so map selection always reopens on the first map.
    /// </summary>
    private bool ShowTheGUI = true;
	/// <summary>
	/// Refreshed only while the shop is showing and used only in the shop headers; every purchase
	/// check asks CoinManager directly instead of trusting this cached value.
	/// </summary>
	private int ourCurrentCoins;
	public GUISkin theGUISkin;
	public GUIStyle theTransparentGUISkin;
	/// <summary>
	/// Static and shared by all code. turnOnUI sets it and every close button here clears it, and
	/// the cleared value hides the whole GUI from the next Update onward.
	/// </summary>
	public static bool onOrOff;
	/// <summary>
	/// When true, the "resume your saved game?" box is drawn over the unlocked-map screen. It is
	/// set by Play when the map's save status is 1.
	/// </summary>
	private bool showSavedGameMessage=false;
	/// <summary>
	/// Working copy of WhatAmIShowing, replaced at every Update. The help, cheat and exit handlers
	/// write it directly as well, so the change takes effect within the same OnGUI pass.
	/// </summary>
	private string letsShow;
	/// <summary>
	/// Selects the shop page: "home", "home_page_2", or one of the five upgrade detail pages. The
	/// close buttons on the detail pages return to "home", so the shop can only be closed from the
	/// two home pages and reopens on whichever of those was shown last.
	/// </summary>
	private string letsShowShopSpecifics = "home";

	public Texture2D startingMoneyImage;
    public Texture2D towerRangeImage;
    public Texture2D towerDamageImage;
    public Texture2D lifeUpgradeImage;
	public Texture2D criticalHitImage;
	public Texture2D closeButton;

	/// <summary>
	/// Raised by any upgrade button that fails the coin check. The warning box is drawn after the
	/// active shop page, so it sits on top of that page until its close button clears the flag.
	/// </summary>
	private bool upgradeShopDontHaveEnoughMoney = false;

	/// <summary>
	/// Raised when Unlock is pressed without enough coins. It keeps the coin warning over the map
	/// screen until that warning's close button is pressed.
	/// </summary>
	private bool mapSelectionsDontHaveEnoughCoinsForMapbuying = false;

	/// <summary>
	/// Screen size is captured once when the component is constructed. Every layout below divides
	/// these ints with integer division; for example, at 1280 wide, screenWidth / 9 gives 142. A
	/// later resize is therefore not reflected.
	/// </summary>
	int screenWidth = Screen.width;
	int screenHeight = Screen.height;

	public Font smallScreenFont;
	public Font defaultFont;
	public Font bigFont;
	/// <summary>
	/// Set in Awake when the width is below 1100 or the height is below 600. A 1024x768 screen
	/// qualifies because of its width. Several screens then switch GUI.skin.font to smallScreenFont
	/// for their remaining labels.
	/// </summary>
	private bool useSmallFont = false;
	public GUISkin defaultGUISkin;

	/// <summary>
	/// Index of the map being shown, kept in the range 0 to totalLevels-1. The swipes and the next
	/// and previous buttons wrap it at both ends.
	/// </summary>
	private int whatMapAreWeShowing=0;
	/// <summary>
	/// Set in the inspector. The wrap arithmetic depends on it, so it must match the number of maps
	/// MapUnlockManager knows about.
	/// </summary>
	public int totalLevels=0;
	private float soundEffectsVolume;
	/// <summary>
	/// soundEffectsMuted holds the int read from storage. The bool that follows drives the "Mute"
	/// toggle and the AudioManager.PlaySoundEffects call, and it is saved as 1 or 0 under
	/// "doIPlaySoundEffects".
	/// </summary>
	private int soundEffectsMuted;
	private bool soundEffectsMutedConvertIntToBool;
	private float musicVolume;
	/// <summary>
	/// Same int-then-bool pattern for music: the bool feeds the music "Mute" toggle,
	/// AudioManager.PlayingMusic and the "doIPlayMusic" key.
	/// </summary>
	private int musicVolumeMuted;
	private bool musicVolumeMutedConvertIntToBool;
    /// <summary>
    /// Stored as "highDetailOn" and defaulting to 1. The bool decides whether a clone of
    /// HighDetailPrefab should exist in the scene.
    /// </summary>
    private int showHighDetail;
    private bool showHighDetailConvertIntToBool;
    /// <summary>
    /// Stays true until a fetch either succeeds or reports an error. The Refresh button sets it
    /// back to true so that Update fetches again.
    /// </summary>
    private bool shouldWeRetreaveAppStats = true;
    /// <summary>
    /// Fourteen text slots; the stats page reads slots 0 to 12. A successful fetch replaces the
    /// whole array with AppStatsManager's result. The display picks its formatting by checking slot
    /// 12 for these placeholder texts.
    /// </summary>
    private string[] appStatsInformation = {"Loading...", "Loading...","Loading...","Loading...","Loading...","Loading...","Loading...","Loading...","Loading...","Loading...","Loading...","Loading...","Loading...","Loading..." };

    /// <summary>
    /// Stored as "doIUseVibrations" and defaulting to 1. The bool is passed to
    /// VibrationManager.setVibrations each time the settings are applied.
    /// </summary>
    private int playVibrations;
    private bool playVibrationsConvertedIntToBool;
    public GameObject HighDetailPrefab;

	/// <summary>
	/// Remembers which pan-speed toggle was ticked last. makeSureSomethingIsChecked uses it to
	/// re-tick that toggle when the user unticks the active one; the initial "blank" falls back to
	/// normal.
	/// </summary>
	private string lastPanSpeedChecked = "blank";
    /// <summary>
    /// These three flags act as a radio group. The Options drawing code and the two helpers at the
    /// end of the class keep exactly one of them true.
    /// </summary>
    private bool slowPanSpeed = false;
    private bool normalPanSpeed = false;
    private bool fastPanSpeed = false;

    /// <summary>
    /// Holds 0.08, 0.13 or 0.2 for slow, normal or fast. It is saved as "theCameraPanSpeedMode" and
    /// handed to MainMenuManager.setCameraPanSpeedMode.
    /// </summary>
    private float cameraPanSpeedMode = 0.0f;

    /// <summary>
    /// Its clone is found by name and created or destroyed to match showTheFPSConvertIntToBool.
    /// </summary>
    public GameObject theFPSPrefab;
    private int showTheFPS;
    private bool showTheFPSConvertIntToBool;

    /// <summary>
    /// A scene object that is shown or hidden with SetActive, not instantiated. It is stored as
    /// "showTerrain" with a default of 1.
    /// </summary>
    public GameObject theTerrainPrefab;
    private int showTheTerrain;
    private bool showTheTerrainConvertIntToBool;

    //Next and previous buttons
    public Texture2D nextButton;
    public Texture2D previousButton;
    /// <summary>
    /// Drawn centred on a locked map, sized as a square of a quarter of the screen width.
    /// </summary>
    public Texture2D lockedImage;


    /// <summary>
    /// A single scroll offset shared by the tower stats, enemy stats, help and cheat panels; only y
    /// is used. Update changes it by flicks, and BeginScrollView returns it after drag or scrollbar
    /// input.
    /// </summary>
    private Vector2 scrollPosition = new Vector2(0, 1);
    /// <summary>
    /// The deltaPosition of touch 0 in the frame it began. Later Moved frames measure the swipe
    /// against this baseline.
    /// </summary>
    private Vector2 touchDeltaPositionStart;
    
    /// <summary>
    /// Minimum vertical movement in a frame, in pixels, before a moved touch replaces the scroll
    /// speed. This filters out jitter from a resting finger.
    /// </summary>
    private float flickDeltaPosition = 0.65f;
    /// <summary>
    /// Taken off the magnitude of the scroll speed each Update. A flick of 10 runs 10, 9.56, 9.12
    /// and so on, and is zeroed once it falls below 1. Because the loss is per frame, the glide is
    /// longer at higher frame rates.
    /// </summary>
    private float scrollDeceleration = 0.44f;
    private bool isTheMapUnlocked = false;

    /// <summary>
    /// Records that an app-stats request has started and when it started, by Time.time. If the data
    /// is still unread 10 seconds later, the request is cancelled and the flag cleared, so the next
    /// Update starts a new one.
    /// </summary>
    private bool haveWeInitializedYet = false;
    private float whenDidWeInitializeData = 0.0f;

    /// <summary>
    /// Time.time, truncated to whole seconds, at the last run-time report. Each report sends the
    /// seconds elapsed since then and resets this value, so no span is counted twice.
    /// </summary>
    private int runtime;

    /// <summary>
    /// Signed scroll speed in pixels per frame: positive moves the content offset down, negative
    /// moves it up.
    /// </summary>
    private float scrollSpeed;

    /// <summary>
    /// Fixed content heights, taken as multiples of the screen height at construction. A 720-pixel
    /// screen gives 7200 for both stats pages and 2160 for help. Each panel copies its height into
    /// maxPosition, so Update allows a scroll y up to the full content height.
    /// </summary>
    private float towerstatsScrollableHeight = Screen.height *10;
    private float enemystatsScrollableHeight = Screen.height*10;
    private float helpMenuScrollableHeight = Screen.height*3;
    private float maxPosition;
    /// <summary>
    /// Text of the cheat entry field. After Submit it is replaced by whatever string
    /// CheatManager.didWeEnterACorrectCheat returns.
    /// </summary>
    private string OurCheatEntered = "Enter your cheat";
    //Cheat varibales
    private bool cheatValue1;
    /// <summary>
    /// Refreshed every Update while the cheat menu is open. It decides whether the menu draws a
    /// toggle or the "Unknown cheat" label for the first cheat.
    /// </summary>
    private bool doWeKnowCheat1 = false;

    private bool cheatValue2;
    private bool doWeKnowCheat2 = false;

    private bool cheatValue3;
    private bool doWeKnowCheat3 = false;

    private bool cheatValue4;
    private bool doWeKnowCheat4 = false;

    //Varibales for GUI labels
    public Font BoldFont;
    /// <summary>
    /// Title labels are drawn with BoldFont and body labels with this font.
    /// </summary>
    public Font Normalfont;
    /// <summary>
    /// Set by each label-height method to half the screen width plus a seventh of it; at 1280 wide
    /// that is 640 + 182 = 822. It serves as the wrap width when heights are measured and as the
    /// label width when they are drawn.
    /// </summary>
    private int theContentsWidth;

    /// <summary>
    /// Each panel label is a text, colour and height triple. The heights are measured once in Awake
    /// and stack the labels vertically, so changing a text later also requires calling that panel's
    /// height method again.
    /// </summary>
    private string enemyStatsLabel1 ="Info";
    private Color enemyStatsLabel1Color = Color.red;
    private float enemyStatsLabel1Height;

    private string enemyStatsLabel2 = "Enemy Stats under construction\n\n";
    private Color enemyStatsLabel2Color = Color.white;
    private float enemyStatsLabel2Height;

    private string enemyStatsLabel3 ="Info";
    private Color enemyStatsLabel3Color = Color.red;
    private float enemyStatsLabel3Height;

    private string enemyStatsLabel4 = "Values\n\n";
    private Color enemyStatsLabel4Color = Color.green;
    private float enemyStatsLabel4Height;

    private string enemyStatsLabel5 = "5Title";
    private Color enemyStatsLabel5Color = Color.red;
    private float enemyStatsLabel5Height;

    private string enemyStatsLabel6 = "6Actualstats\n\n";
    private Color enemyStatsLabel6Color = Color.cyan;
    private float enemyStatsLabel6Height;

    private string enemyStatsLabel7 = "7Title";
    private Color enemyStatsLabel7Color = Color.red;
    private float enemyStatsLabel7Height;

    private string enemyStatsLabel8 = "8Actualstats\n\n";
    private Color enemyStatsLabel8Color = Color.yellow;
    private float enemyStatsLabel8Height;

    private string enemyStatsLabel9 = "9Title";
    private Color enemyStatsLabel9Color = Color.red;
    private float enemyStatsLabel9Height;

    private string enemyStatsLabel10 = "10Actualstats\n\n";
    private Color enemyStatsLabel10Color = Color.magenta;
    private float enemyStatsLabel10Height;

    private string enemyStatsLabel11 = "11Title";
    private Color enemyStatsLabel11Color = Color.red;
    private float enemyStatsLabel11Height;

    private string enemyStatsLabel12 = "12Actualstats\n\n";
    private Color enemyStatsLabel12Color = Color.blue;
    private float enemyStatsLabel12Height;

    /// <summary>
    /// The tower stats panel uses the same triple pattern: odd-numbered labels are bold titles and
    /// even-numbered ones are normal-font bodies.
    /// </summary>
    private string towerStatsLabel1 ="Info";
    private Color towerStatsLabel1Color = Color.red;
    private float towerStatsLabel1Height;

    private string towerStatsLabel2 = "All values listed below are base values. If you have any upgrades from the shop these numbers will be higher, obviously.\n\n";
    private Color towerStatsLabel2Color = Color.white;
    private float towerStatsLabel2Height;

    private string towerStatsLabel3 = "Beam Cannon";
    private Color towerStatsLabel3Color = Color.red;
    private float towerStatsLabel3Height;

    private string towerStatsLabel4 = "LEVEL 1:\nCosts: 1000\nBuild duration: 5 seconds\nDamage: 1.5\nTime between each shot: 1.5 seconds\nReload time once clip is out: 5 seconds\nClip size: 10 shots\nRange: 6\nDamage over time: 0.5 damage every 0.9 seconds for 2 seconds\n\nLEVEL 2:\nCosts: 1700\nBuild duration: 5 seconds\nDamage: 2\nTime between each shot: 1.65 seconds\nReload time once clip is out: 5 seconds\nClip size: 10 shots\nRange: 6.5\nDamage over time: 0.7 damage every 0.7 seconds for 1 second\n\nLevel 3:\nCosts: 2495\nBuild duration: 5 seconds\nDamage: 2.5\ntime between each shot: 1.9 seconds\nReload time once clip is out: 5 seconds\nClip size: 10 shots\nRange: 6.55\nDamage over time: 1 damage every 0.7 seconds for 1 second\n\nLEVEL 4:\nCosts: 2800\nBuild duration: 5 seconds\nDamage: 2.5\nTime between each shot: 1.6 seconds\nReload time once clip is out: 5 seconds\nClip size: 15 shots\nRange: 7\nDamage over time: 1.2 damage every 0.7 seconds for 1.1 seconds\n\nLEVEL 5:\nCosts: 3300\nBuild duration: 5 seconds\nDamage: 2.5\nTime between each shot: 1.4 seconds\nReload time once clip is out: 5 seconds\nClip size: 15 shots\nRange: 7.5\nSlow effect: slows target by 5% for 1 second\nDamage over time: 1.2 damage every 0.5 seconds for 1 second\n\nLEVEL 6:\nCosts: 5000\nBuild duration: 5 seconds\nDamage: 3\nTime between each shot: 1.5 seconds\nReload time once clip is out: 5 seconds\nClip size: 20 shots\nRange: 8\nSlow effect: slows target by 5% for 1 second\nDamage over time: 1.3 damage every 0.5 seconds for 1 second\n\nLEVEL 7:\nCosts: 7000\nBuild duration: 5 seconds\nDamage: 4\nTime between each shot: 1.5 seconds\nReload time once clip is out: 5 seconds\nClip size: 20 shots\nRange: 10\nSlow effect: slows target by 5% for 1 second\nDamage over time: 1.6 damage every 0.5 seconds for 1.3 seconds\n\nLEVEL 8:\nCosts: 13,000\nBuild duration: 5 seconds\nDamage: 4\nTime between each shot: 1.5 seconds\nReload time once clip is out: 5 seconds\nClip size: 22 shots\nRange: 11\nSlow effect: slows target by 5% for 1.5 seconds\nDamage over time: 1.7 damage every 0.6 seconds for 2 seconds\n\n";
    private Color towerStatsLabel4Color = Color.green;
    private float towerStatsLabel4Height;

    private string towerStatsLabel5 = "5Title";
    private Color towerStatsLabel5Color = Color.red;
    private float towerStatsLabel5Height;

    private string towerStatsLabel6 = "6Actualstats\n\n";
    private Color towerStatsLabel6Color = Color.cyan;
    private float towerStatsLabel6Height;

    private string towerStatsLabel7 = "7Title";
    private Color towerStatsLabel7Color = Color.red;
    private float towerStatsLabel7Height;

    private string towerStatsLabel8 = "8Actualstats\n\n";
    private Color towerStatsLabel8Color = Color.yellow;
    private float towerStatsLabel8Height;

    private string towerStatsLabel9 = "9Title";
    private Color towerStatsLabel9Color = Color.red;
    private float towerStatsLabel9Height;

    private string towerStatsLabel10 = "10Actualstats\n\n";
    private Color towerStatsLabel10Color = Color.magenta;
    private float towerStatsLabel10Height;

    private string towerStatsLabel11 = "11Title";
    private Color towerStatsLabel11Color = Color.red;
    private float towerStatsLabel11Height;

    private string towerStatsLabel12 = "12Actualstats\n\n";
    private Color towerStatsLabel12Color = Color.blue;
    private float towerStatsLabel12Height;

    /// <summary>
    /// The help panel uses the same triples. Its scroll content is only three screen heights tall,
    /// and the hidden cheat button is placed at the bottom of that content.
    /// </summary>
    private string helpMenuLabel1 ="Info";
    private Color helpMenuLabel1Color = Color.red;
    private float helpMenuLabel1Height;

    private string helpMenuLabel2 = "Still under construction \n\n";
    private Color helpMenuLabel2Color = Color.white;
    private float helpMenuLabel2Height;

    private string helpMenuLabel3 = "Info";
    private Color helpMenuLabel3Color = Color.red;
    private float helpMenuLabel3Height;

    private string helpMenuLabel4 = "Still under construction \n\n";
    private Color helpMenuLabel4Color = Color.white;
    private float helpMenuLabel4Height;

    private string helpMenuLabel5 = "Info";
    private Color helpMenuLabel5Color = Color.red;
    private float helpMenuLabel5Height;

    private string helpMenuLabel6 = "Still under construction \n\n";
    private Color helpMenuLabel6Color = Color.white;
    private float helpMenuLabel6Height;

    private string helpMenuLabel7 = "Info";
    private Color helpMenuLabel7Color = Color.red;
    private float helpMenuLabel7Height;

    private string helpMenuLabel8 = "Still under construction \n\n";
    private Color helpMenuLabel8Color = Color.white;
    private float helpMenuLabel8Height;

    private string helpMenuLabel9 = "Info";
    private Color helpMenuLabel9Color = Color.red;
    private float helpMenuLabel9Height;

    private string helpMenuLabel10 = "Still under construction \n\n";
    private Color helpMenuLabel10Color = Color.white;
    private float helpMenuLabel10Height;

    private string helpMenuLabel11 = "Info";
    private Color helpMenuLabel11Color = Color.red;
    private float helpMenuLabel11Height;

    private string helpMenuLabel12 = "Still under construction \n\n";
    private Color helpMenuLabel12Color = Color.white;
    private float helpMenuLabel12Height;
    #endregion

    #region PublicMethods


    #region Updatefunctions
    /// <summary>
    /// Per-frame logic, in this order: advance the app-stats fetch, sync the static screen
    /// selection, then handle swipes on map select or scroll physics on the scrollable panels. The
    /// fetch check runs before letsShow is refreshed, so it acts on the previous frame's screen.
    /// </summary>
    void Update(){
        // The fetch runs only while the app-stats page is shown and no result has been settled.
        // The checks go in order: internet available, data read, error reported.
        if ((letsShow == "stats_appStats") && shouldWeRetreaveAppStats) {
            if (AppStatsManager.isThereInternet()) {
                if (AppStatsManager.isTheAppStatsDataRead()) {
                    // An error fills every slot with "Error." and stops retrying until Refresh is
                    // pressed.
                    if (AppStatsManager.doWeHaveAnError()) {
                        shouldWeRetreaveAppStats = false;
                        for (int i= 0; i< appStatsInformation.Length;i++) {
                            appStatsInformation[i] = "Error.";
                        }
                    }
                    else {
                    shouldWeRetreaveAppStats= false;
                    // Success replaces the array reference with the manager's array, so the
                    // display reads exactly what AppStatsManager returned.
                    appStatsInformation = AppStatsManager.getTheAppStatsDataValue();
                    }
                }
                else {
                if (haveWeInitializedYet) {
                    // Timeout example: a request started at Time.time 3.0 is cancelled once the
                    // time passes 13.0. Clearing the flag makes the next frame call
                    // initializeTheAppStatsData again.
                    if ((whenDidWeInitializeData +10.0f) < Time.time) {
                            AppStatsManager.CancelGetAppStatsDataCoroutine();
                            haveWeInitializedYet = false;
                    }
                }
                else {
                    // Starts a request and stamps its start time for the 10-second check.
                    AppStatsManager.initializeTheAppStatsData();
                    haveWeInitializedYet = true;
                    whenDidWeInitializeData = Time.time;
                }
                }
            }
            else {
                // Without internet, every slot is overwritten with "No internet" each frame. The
                // retrieve flag stays true, so fetching resumes by itself once a connection
                // appears.
                for (int i = 0;i<appStatsInformation.Length;i++) {
                    appStatsInformation[i] = "No internet";
                }
            }
        }

        // The statics are copied into the working fields here. A turnOnUI call from elsewhere is
        // therefore seen by OnGUI only after this Update has run.
        ShowTheGUI =onOrOff;
        letsShow =WhatAmIShowing;
        if (letsShow=="Shop") {
		ourCurrentCoins = CoinManager.getCurrentCoins ();
        }
        // Hiding the GUI resets map selection, so it reopens on the first map.
        if (!ShowTheGUI) {
            whatMapAreWeShowing = 0;
        }

        // Swipe handling for map selection, driven by touch 0 only.
        if (letsShow == "Map_Select") {
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    // Stores the delta at touch start as the baseline for this gesture.
                    touchDeltaPositionStart = Input.GetTouch(0).deltaPosition;
                }
            }
            if (Input.touchCount>0) {
                if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                    Vector2 touchDeltaPosition2 = Input.GetTouch(0).deltaPosition;
                    
                    // Swipe speed is the change in horizontal delta since the start divided by
                    // frame time. Example: a delta of -40 against a baseline of 0 at 0.016 s gives
                    // -2500. That is below -1650, the total of -40 is below -30, and x is below 1,
                    // so the next map is shown.
                    float touchDeltaPosition = (touchDeltaPosition2.x- touchDeltaPositionStart.x)/ Time.deltaTime;
                    float touchTotalPosition = (touchDeltaPosition2.x - touchDeltaPositionStart.x);
                    // All four conditions must hold. Clearing ShowNextAndPreviousButtons after a
                    // switch blocks further swipes and button presses, and hides the map screen,
                    // until something calls setShowingNextOrPreviousButton(true).
                    if (touchDeltaPosition2.x <1 && touchDeltaPosition < -1650 && ShowNextAndPreviousButtons && touchTotalPosition < -30) {
                        whatMapAreWeShowing++;
                        if (whatMapAreWeShowing > totalLevels-1) {
                            whatMapAreWeShowing = 0;
                        }
                        // The transition name is computed from the already-updated index. Going
                        // forward from map 2 to map 3 therefore sends "Map2_To_Map3".
                        MainMenuManager.remoteMapSelection(figureOutWhatTheNextMapIs(false),false);
                        ShowNextAndPreviousButtons = false;
                    }
                    else if (touchDeltaPosition2.x >1 && touchDeltaPosition > 1650 && ShowNextAndPreviousButtons && touchTotalPosition > 30) {
                        // Going back from map 0 yields -1, which wraps to totalLevels-1, the last
                        // map.
                        whatMapAreWeShowing--;
                        if (whatMapAreWeShowing == -1) {
                            whatMapAreWeShowing = totalLevels-1;
                        }
                        MainMenuManager.remoteMapSelection(figureOutWhatTheNextMapIs(true),true);
                        ShowNextAndPreviousButtons = false;
                    }
                }
            }
            // The lock state is re-read every frame for the current index, so an unlock done in
            // OnGUI shows up at the next Update.
            isTheMapUnlocked = MapUnlockManager.isThisMapUnlocked(MapUnlockManager.getTheMapName(whatMapAreWeShowing));
        }
        else if (letsShow == "stats_towerStats" || letsShow == "stats_enemyStats" || letsShow == "Help" || letsShow == "cheats") {
            for (int weCouldHaveManyFingers= 0; weCouldHaveManyFingers < Input.touchCount; weCouldHaveManyFingers++) {
                Touch touch = Input.GetTouch(weCouldHaveManyFingers);

                if (touch.phase == TouchPhase.Moved) {


                    // Only a vertical movement larger than flickDeltaPosition replaces the speed;
                    // smaller movements leave any glide in progress untouched.
                    if (Mathf.Abs(touch.deltaPosition.y) > flickDeltaPosition) {
                        scrollSpeed = touch.deltaPosition.y;
                    }
                }
            }
            // A positive speed moves the offset and loses scrollDeceleration each frame. Example:
            // 5 gives +5 now, then 4.56, and so on, until the speed falls below 1 and is zeroed,
            // ending the glide.
            if (scrollSpeed  > 0) {
                scrollPosition += new Vector2(0, scrollSpeed);
                scrollSpeed -= scrollDeceleration;
                if (scrollSpeed < 1.0f) {
                    scrollSpeed = 0.0f;
                }
            }
            // The same glide for upward flicks, shrinking the magnitude toward zero and zeroing it
            // once it rises above -1.
            if (scrollSpeed < 0) {
                scrollPosition -= new Vector2(0, -scrollSpeed);
                scrollSpeed += scrollDeceleration;
                if (scrollSpeed > -1.0f) {
                    scrollSpeed = 0.0f;
                }
            }
            // The offset is clamped to the range 0 to maxPosition, and the glide stops at either
            // edge. maxPosition comes from whichever panel OnGUI drew most recently.
            if (scrollPosition.y > maxPosition) {
                scrollPosition.y = maxPosition;
                scrollSpeed = 0.0f;
            }
            if (scrollPosition.y < 0) {
                scrollPosition.y = 0;
                scrollSpeed = 0.0f;
            }
        }

        // Learned-cheat flags are polled every frame while the cheat menu is open, so a cheat
        // becomes visible as soon as Submit teaches it.
        if (letsShow == "cheats") {
            updateCheatValues();
        }
		}
    #endregion

    #region exitFunctions
    /// <summary>
    /// On losing focus, reports the seconds since the last report and resets the baseline. Without
    /// internet nothing is sent and the baseline is kept, so that time carries into the next
    /// successful report.
    /// </summary>
    void OnApplicationFocus (bool hasFocus) {
        if (!hasFocus) {
            if (AppStatsManager.isThereInternet()) {
                AppStatsManager.setAppRunTime((int)Time.time - runtime);
                AppStatsManager.sendTheAppStatsData();
                runtime = (int)Time.time;
            }
        }
    }

    /// <summary>
    /// Runs when the component is disabled, including when Play sets enabled to false. It reports
    /// run time and stops analytics, but only when internet is available.
    /// </summary>
    void OnDisable () {
        if (AppStatsManager.isThereInternet()) {
            AppStatsManager.setAppRunTime((int)Time.time - runtime);
            AppStatsManager.sendTheAppStatsData();
            runtime = (int)Time.time;
            TheLoadingScreen.stopAnalytics();
        }
    }
    #endregion

    #region GUI
    /// <summary>
    /// Start-up order matters: font sizing comes first; stored settings must be loaded before
    /// SetThePlayerPrefs pushes those fields to the managers; the run-time baseline is taken; label
    /// heights are measured with theTransparentGUISkin, which must already be assigned; cheat
    /// states are read last.
    /// </summary>
    private void Awake(){

        TheLoadingScreen.activateAnalytics();
        
        if ((screenWidth < 1100) || (screenHeight < 600)) {
            useSmallFont = true;
        }

		InitalizeThePlayerPrefs();
		SetThePlayerPrefs();

        runtime = (int)Time.time;

        setTowerStatsGUILabelHeights();
        sethelpMenuGUILabelHeights();
        setEnemyStatsGUILabelHeights();
        getCheatValuesOnce();
    }

	/// <summary>
	/// Unity may call this several times per frame, for example for layout and repaint events, and
	/// a GUI.Button returns true only during the event that clicks it. The skin and font are reset
	/// on each call because the branches below change GUI.skin.font.
	/// </summary>
	void OnGUI(){
        if (ShowTheGUI) {
            GUI.skin = theGUISkin;
            GUI.skin.font = defaultFont;
            if (letsShow == "Map_Select") {

                // The whole map-select screen is drawn only while ShowNextAndPreviousButtons is
                // true, so it disappears during a map transition.
                if (ShowNextAndPreviousButtons) {
                    GUI.skin = theGUISkin;
                    GUI.Box(new Rect(0, 0, screenWidth, screenHeight / 5), string.Empty);

                    GUI.skin = theGUISkin;
                    // Menu closes the overlay, asks MainMenuManager for the "Menu_From_Maps" move,
                    // and resets the shared screen name.
                    if (GUI.Button(new Rect((5), ((screenHeight / 30)), ((screenWidth / 9)), ((screenHeight / 7))), "Menu")) {
                        onOrOff = false;
                        MainMenuManager.goToTheMenu("Menu_From_Maps");
                        WhatAmIShowing = "Menu";
                        PlayHapticFeedBack();
                    }

                    GUI.skin.font = bigFont;
                    // The title is drawn with bigFont and the font is restored right after, so the
                    // rest of the screen keeps the default font.
                    GUI.Label(new Rect(screenWidth / 2 - screenWidth / 10, screenHeight / 59, screenWidth / 4, screenHeight / 3), MapUnlockManager.getTheMapDisplayName(whatMapAreWeShowing));
                    GUI.skin.font = defaultFont;

                    #region Map Locked
                    // A locked map shows its coin price, its difficulty, its wave-based unlock
                    // hint, an Unlock button and the lock image.
                    if (!isTheMapUnlocked) {
                        GUI.Box(new Rect((screenWidth / 2-screenWidth /4), (screenHeight-screenHeight / 7), (screenWidth)/2, (screenHeight / 7)), string.Empty);
                        GUI.Label(new Rect(screenWidth / 2 - screenWidth / 4 + screenWidth / 100, screenHeight - screenHeight / 7 + screenHeight / 40, screenWidth / 3, screenHeight / 7), "Unlock this map for " + MapUnlockManager.coinUnlockAmount(whatMapAreWeShowing) + " coins");
                        GUI.Label(new Rect(screenWidth / 7, screenHeight / 22, screenWidth / 4, screenHeight / 4), "Difficulty: " + MapUnlockManager.getTheDifficulty(whatMapAreWeShowing));
                        if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 4 - screenWidth / 100 - screenWidth / 7), screenHeight - screenHeight / 7 + screenHeight / 85, (screenWidth / 7), (screenHeight / 9)), "Unlock")) {
                            // Example: with 500 coins and a price of 400, 400 is removed, the map
                            // is unlocked by name, and the stats record 400 coins spent and one
                            // map unlocked. With 300 coins, only the warning flag is set.
                            if (CoinManager.getCurrentCoins() >= MapUnlockManager.coinUnlockAmount(whatMapAreWeShowing)) {
                                CoinManager.removeCurrentCoints(MapUnlockManager.coinUnlockAmount(whatMapAreWeShowing));
                                MapUnlockManager.unlockThisMap(MapUnlockManager.getTheMapName(whatMapAreWeShowing));
                                AppStatsManager.setCoinsSpent(MapUnlockManager.coinUnlockAmount(whatMapAreWeShowing));
                                AppStatsManager.setNumberOfMapsUnlocked(1);
                            }
                            else {
                                mapSelectionsDontHaveEnoughCoinsForMapbuying = true;
                            }
                            PlayHapticFeedBack();
                        }
                        GUI.Label(new Rect(screenWidth / 2 + screenWidth / 7 - screenWidth / 80, screenHeight / 22, screenWidth / 3 + screenWidth / 24, screenHeight / 4), "Unlock by getting to wave " + MapUnlockManager.waveUnlockAmount(whatMapAreWeShowing) + " On " + MapUnlockManager.getTheMapDisplayName(whatMapAreWeShowing - 1));
                
                        // The lock image is a square of width/4 and is centred using the width for
                        // both axes, so it remains square on any aspect ratio.
                        GUI.DrawTexture(new Rect(screenWidth / 2 - screenWidth / 4 / 2, screenHeight / 2 - screenWidth / 4 / 2, screenWidth / 4, screenWidth / 4), lockedImage);
                    }
                    #endregion

                    #region Map Unlocked
                    else {
                        // Play on a map whose save status is 1 only raises the resume prompt. Any
                        // other status loads the map at once; enabled = false halts this
                        // component's Update and OnGUI and triggers OnDisable.
                        if (GUI.Button(new Rect((screenWidth- (screenWidth / 9) - 5), screenHeight / 30, screenWidth / 9, screenHeight / 7), "Play")) {
                            if (SaveManager.GetTheSaveStatus(MapUnlockManager.getTheMapName(whatMapAreWeShowing)) == 1) {
                                showSavedGameMessage = true;
                            }
                            else {
                                AppStatsManager.setNumberOfMapsPlayed(1);
                                enabled = false;
                                TheLoadingScreen.Load(MapUnlockManager.getTheMapName(whatMapAreWeShowing));
                                onOrOff = false;
                                WhatAmIShowing = "Menu";
                            }
                            PlayHapticFeedBack();

                        }
                        GUI.Label(new Rect(screenWidth / 2 + screenWidth / 8, screenHeight / 22, screenWidth / 4, screenHeight / 4), "Difficulty: " + MapUnlockManager.getTheDifficulty(whatMapAreWeShowing));
                        GUI.Label(new Rect(screenWidth / 7, screenHeight / 22, screenWidth / 4, screenHeight / 4), "Best Progress: " + SaveManager.getBestWaveProgress(MapUnlockManager.getTheMapName(whatMapAreWeShowing)) + "/" + MapUnlockManager.getTheTotalWaves(whatMapAreWeShowing));
                        GUI.Label(new Rect(screenWidth / 2 - screenWidth / 8, screenHeight / 9, screenHeight / 3, screenWidth / 7), "High Score: " + MapUnlockManager.getCurrentHightScore(MapUnlockManager.getTheMapName(whatMapAreWeShowing)));
                    }
                    #endregion

                    //Restart match verification
                    if (showSavedGameMessage) {
                        // Both answers count one map played, load the map and hide the overlay.
                        // Only "Sure" first sets the map's save status to 2.
                        GUI.Box(new Rect(screenWidth / 2 - screenWidth / 3 / 2, screenHeight / 2 - screenHeight / 3 / 2, screenWidth / 3, screenHeight / 3), "\nWant to resume your saved game?");
                        if (GUI.Button(new Rect(screenWidth / 2 - (screenWidth / 8), screenHeight / 2 + (screenHeight / 24), (screenWidth / 10), (screenHeight / 10)), "Sure")) {
                            SaveManager.SetTheSaveStatus(MapUnlockManager.getTheMapName(whatMapAreWeShowing), 2);
                            AppStatsManager.setNumberOfMapsPlayed(1);
                            TheLoadingScreen.Load(MapUnlockManager.getTheMapName(whatMapAreWeShowing));
                            onOrOff = false;
                            PlayHapticFeedBack();
                        }
                        if (GUI.Button(new Rect(screenWidth / 2 + (screenWidth / 52), screenHeight / 2 + (screenHeight / 24), (screenWidth / 10), (screenHeight / 10)), "Nope")) {
                            AppStatsManager.setNumberOfMapsPlayed(1);
                            TheLoadingScreen.Load(MapUnlockManager.getTheMapName(whatMapAreWeShowing));
                            onOrOff = false;
                            PlayHapticFeedBack();
                        }
                    }

                    //Next and Previous buttons
                    int buttonLength = (screenWidth / 3) + (screenWidth / 5);
                    // The page buttons are tall strips at the screen edges; buttonLength is used
                    // as the height. At 1280 wide, the height is 426 + 256 = 682 and the width is
                    // 256 - 14 = 242.
                    int buttonWidth = (screenWidth / 5) - (screenWidth / 90);
                    // Does the same as a left swipe: advance and wrap, request the transition,
                    // then block input until it is re-enabled.
                    if (GUI.Button(new Rect(screenWidth - buttonWidth, (screenHeight / 6) + (screenHeight / 17), buttonWidth, buttonLength), nextButton, theTransparentGUISkin)) {
                        whatMapAreWeShowing++;
                        if (whatMapAreWeShowing > totalLevels-1) {
                            whatMapAreWeShowing = 0;
                        }
                        MainMenuManager.remoteMapSelection(figureOutWhatTheNextMapIs(false), false);
                        ShowNextAndPreviousButtons = false;
                        PlayHapticFeedBack();
                    }
                    // Does the same as a right swipe: step back, wrapping below 0 to
                    // totalLevels-1.
                    if (GUI.Button(new Rect(0, (screenHeight / 6) + (screenHeight / 17), buttonWidth, buttonLength), previousButton, theTransparentGUISkin)) {
                        whatMapAreWeShowing--;
                        if (whatMapAreWeShowing == -1) {
                            whatMapAreWeShowing = totalLevels-1;

                        }
                        MainMenuManager.remoteMapSelection(figureOutWhatTheNextMapIs(true), true);
                        ShowNextAndPreviousButtons = false;
                        PlayHapticFeedBack();
                    }

                    // The coin warning for map unlocking is drawn after the page buttons, so it
                    // appears on top of them.
                    if (mapSelectionsDontHaveEnoughCoinsForMapbuying) {
                        GUI.Box(new Rect(screenWidth / 2 - (screenWidth / 3 + screenWidth / 9) / 2, screenHeight / 2 - (screenHeight / 3 + screenHeight / 9) / 2, screenWidth / 3 + screenWidth / 20, screenHeight / 3 + screenHeight / 20), "\n\nYou don't have enough coins. Go play some more maps to gain more coins.");
                        if (GUI.Button(new Rect(screenWidth / 2 + screenWidth / 9, screenHeight / 3 - screenHeight / 22, screenWidth / 25, screenWidth / 25), closeButton, theTransparentGUISkin)) {
                            mapSelectionsDontHaveEnoughCoinsForMapbuying = false;
                            PlayHapticFeedBack();
                        }
                    }
                }
            }
			else if (letsShow == "Shop") {
                 // Shop home page: coin header, close button, four category labels and image
                 // buttons, a Next page button and the Upgrades on/off switch.
                 if (letsShowShopSpecifics == "home") {
                    GUI.Box(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2), (screenHeight / 2 - screenHeight / 3 - screenHeight / 10), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nThe Upgrade Shop\nYou have " + ourCurrentCoins + " coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 - screenWidth / 66), (screenHeight / 11), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                        onOrOff = false;
                        MainMenuManager.goToTheMenu("Menu_To_Shop");
                        WhatAmIShowing = "Menu";
                        PlayHapticFeedBack();
                    }

                    // A single Y offset is shared by the four category captions so they line up in
                    // one row above the image buttons.
                    int smallGUILabelPositionerY = screenHeight / 3 + screenHeight / 23;
                    GUI.Label(new Rect(screenWidth / 20 + (screenWidth / 2) - screenWidth / 3 - screenWidth / 25, smallGUILabelPositionerY, ((screenWidth / 5)), ((screenHeight / 10))), "Starting\nMoney", theTransparentGUISkin);
                    GUI.Label(new Rect(screenWidth / 19 + (screenWidth / 4) + (screenWidth / 18), smallGUILabelPositionerY, ((screenWidth / 5)), ((screenHeight / 10))), "Tower\nRange", theTransparentGUISkin);
                    GUI.Label(new Rect(screenWidth / 18 + (screenWidth / 2) - screenWidth / 65, smallGUILabelPositionerY, ((screenWidth / 5)), ((screenHeight / 10))), "Tower\nDamage", theTransparentGUISkin);
                    GUI.Label(new Rect(screenWidth / 16 + (screenWidth / 2) + (screenWidth / 7) + screenWidth / 135, smallGUILabelPositionerY, ((screenWidth / 5)), ((screenHeight / 10))), "Life", theTransparentGUISkin);

                    //Next button
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 5 + screenWidth / 40), (screenHeight / 2 + screenHeight / 4 + screenHeight / 35), ((screenWidth / 7)), ((screenHeight / 8 - screenHeight / 77))), "Next")) {
                        letsShowShopSpecifics = "home_page_2";
                        PlayHapticFeedBack();
                    }

                    // Each image button only switches letsShowShopSpecifics; the detail page is
                    // drawn from the next OnGUI call onward.
                    int tempUpgradePositionerY = screenHeight / 3 + (screenHeight / 7) + (screenHeight / 60);

                    if (GUI.Button(new Rect((((screenWidth / 2) - (screenWidth / 3)) - (screenWidth / 85)), tempUpgradePositionerY, ((screenWidth / 7)), ((screenWidth / 7))), startingMoneyImage, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "startingMoney";
                    }
                    if (GUI.Button(new Rect((screenWidth / 3 - screenWidth / 200), tempUpgradePositionerY, ((screenWidth / 7)), ((screenWidth / 7))), towerRangeImage, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "towerRange";
                    }
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 50), tempUpgradePositionerY, ((screenWidth / 7)), ((screenWidth / 7))), towerDamageImage, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "towerDamage";
                    }
                    if (GUI.Button(new Rect((screenWidth / 2 + (screenWidth / 6) + screenWidth / 75), tempUpgradePositionerY, ((screenWidth / 7)), ((screenWidth / 7))), lifeUpgradeImage, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "health";
                    }

                    if (useSmallFont) {
                        GUI.skin.font = smallScreenFont;
                    }
                    // The caption shows CoinManager's current status string. Clicking asks
                    // CoinManager to flip it, and the new text appears in later passes.
                    if (GUI.Button(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2+screenWidth/60), (screenHeight / 2 - screenHeight / 3 - screenHeight/13), ((screenWidth / 6)), ((screenHeight / 6))), "Upgrades: " + CoinManager.getCurrentUpgradeStatus())) {
                        CoinManager.toggleUpgradesOnOrOff();
                        PlayHapticFeedBack();
                    }
                }
                else if (letsShowShopSpecifics == "home_page_2") {

                    // Second shop page, which holds only the critical hit category. Previous
                    // returns to "home".
                    GUI.Box(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2), (screenHeight / 2 - screenHeight / 3 - screenHeight / 10), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nThe Upgrade Shop\nYou have " + ourCurrentCoins + " coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 - screenWidth / 66), (screenHeight / 11), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                        onOrOff = false;
                        MainMenuManager.goToTheMenu("Menu_To_Shop");
                        WhatAmIShowing = "Menu";
                        PlayHapticFeedBack();
                    }

                    int smallGUILabelPositionerY = screenHeight / 3 + screenHeight / 23;
                    GUI.Label(new Rect(screenWidth / 20 + (screenWidth / 2) - screenWidth / 3 - screenWidth / 25, smallGUILabelPositionerY, ((screenWidth / 5)), ((screenHeight / 10))), "Critical\nHits", theTransparentGUISkin);

                    //Previous Button
                    if (GUI.Button(new Rect((screenWidth / 7), (screenHeight / 2 + screenHeight / 4 + screenHeight / 35), ((screenWidth / 7)), ((screenHeight / 8 - screenHeight / 77))), "Previous")) {
                        letsShowShopSpecifics = "home";
                        PlayHapticFeedBack();
                    }
                    int tempUpgradePositionerY = screenHeight / 3 + (screenHeight / 7) + (screenHeight / 60);
                    if (GUI.Button(new Rect((((screenWidth / 2) - (screenWidth / 3)) - (screenWidth / 85)), tempUpgradePositionerY, ((screenWidth / 7)), ((screenWidth / 7))), criticalHitImage, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "criticalHit";
                        PlayHapticFeedBack();
                    }
                    if (useSmallFont) {
                        GUI.skin.font = smallScreenFont;
                    }
                    if (GUI.Button(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2+screenWidth/60), (screenHeight / 2 - screenHeight / 3 - screenHeight/13), ((screenWidth / 6)), ((screenHeight / 6))), "Upgrades: " + CoinManager.getCurrentUpgradeStatus())) {
                        CoinManager.toggleUpgradesOnOrOff();
                        PlayHapticFeedBack();
                    }
                }
                else if (letsShowShopSpecifics == "health") {
                    // Health detail page. Its close button returns to shop home rather than
                    // closing the shop.
                    GUI.Box(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2), (screenHeight / 2 - screenHeight / 3 - screenHeight / 10), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nUpgrade your health\nYou have " + ourCurrentCoins + " coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 - screenWidth / 66), (screenHeight / 11), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "home";
                        PlayHapticFeedBack();
                    }
                    GUI.DrawTexture(new Rect(screenWidth/7, screenHeight / 3+screenHeight/43, screenWidth / 5, screenWidth / 5), lifeUpgradeImage);
                    string text = "Every map you are allotted health. This increases your health at the start of every map.";
                    GUI.Label(new Rect(screenWidth-screenWidth / 3-screenWidth/27, screenHeight / 3-screenHeight/25, screenWidth / 5+screenWidth/30, screenHeight), text);
                    if (GUI.Button(new Rect(((screenWidth / 4) + (screenWidth / 8)), (screenHeight / 3 + screenHeight / 4), ((screenWidth / 6)), ((screenHeight / 6))), "Upgrade")) {
                        // Purchase pattern shared by all detail pages: check coins against the
                        // next price, record one upgrade and the price in the stats, remove the
                        // coins, then move the current tier to the next one. Every price lookup
                        // runs before the setter, so the setter must stay last.
                        if (CoinManager.getCurrentCoins() >= CoinManager.getNextHealthPrice()) {
                            AppStatsManager.setShopUpgradesBought(1);
                            AppStatsManager.setCoinsSpent(CoinManager.getNextHealthPrice());
                            CoinManager.removeCurrentCoints(CoinManager.getNextHealthPrice());
                            CoinManager.setCurrentHealthUpgrade(CoinManager.getNextHealthUpgrade());
                        }
                        else
                            upgradeShopDontHaveEnoughMoney = true;
                        PlayHapticFeedBack();
                    }
                    // The small font is applied after the Upgrade button, so only the description
                    // label below and later draws in this pass use it; OnGUI restores the default
                    // at its next call.
                    if (useSmallFont) {
                        GUI.skin.font = smallScreenFont;
                    }
                    GUI.Label(new Rect((screenWidth / 4 + screenWidth / 10), (screenHeight / 3), (screenWidth / 4), (screenHeight / 3)), "You currently get " + CoinManager.getCurrentHealthUpgrade() + "% more health. Upgrade to " + CoinManager.getNextHealthUpgrade() + "% for " + CoinManager.getNextHealthPrice() + " coins?");
                }
                else if (letsShowShopSpecifics == "towerRange") {
                    // Tower range page, with the same close, description, purchase and label
                    // layout as the health page.
                    GUI.Box(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2), (screenHeight / 2 - screenHeight / 3 - screenHeight / 10), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nUpgrade your tower's range\nYou have " + ourCurrentCoins + " coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 - screenWidth / 66), (screenHeight / 11), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "home";
                        PlayHapticFeedBack();
                    }
                    GUI.DrawTexture(new Rect(screenWidth / 7, screenHeight / 3+screenHeight/43, screenWidth / 5, screenWidth / 5), towerRangeImage);
                    string text = "Every tower has a range at which it can shoot enimies. This increases it's total range for every upgrade.";
                    GUI.Label(new Rect(screenWidth-screenWidth / 3-screenWidth/27, screenHeight / 3-screenHeight/25, screenWidth / 5+screenWidth/30, screenHeight), text);
                    if (GUI.Button(new Rect(((screenWidth / 4) + (screenWidth / 8)), (screenHeight / 3 + screenHeight / 4), ((screenWidth / 6)), ((screenHeight / 6))), "Upgrade")) {
                        // Range purchase: the coin check, stats, removal and tier change follow
                        // the same order as every other detail page.
                        if (CoinManager.getCurrentCoins() >= CoinManager.getNextTowerRangePrice()) {
                            AppStatsManager.setShopUpgradesBought(1);
                            AppStatsManager.setCoinsSpent(CoinManager.getNextTowerRangePrice());
                            CoinManager.removeCurrentCoints(CoinManager.getNextTowerRangePrice());
                            CoinManager.setCurrentTowerRangeUpgrade(CoinManager.getNextTowerRangeUpgrade());
                        }
                        else
                            upgradeShopDontHaveEnoughMoney = true;
                        PlayHapticFeedBack();
                    }
                    if (useSmallFont) {
                        GUI.skin.font = smallScreenFont;
                    }
                    GUI.Label(new Rect(((screenWidth / 4) + screenWidth / 10), ((screenHeight / 3)), ((screenWidth / 4)), ((screenHeight / 3))), "You currently get " + CoinManager.getCurrentTowerRangeUpgrade() + "% more range per upgrade. Upgrade to " + CoinManager.getNextTowerRangeUpgrade() + "% for " + CoinManager.getNextTowerRangePrice() + " coins?");
                }
                else if (letsShowShopSpecifics == "towerDamage") {
                    // Tower damage page, built on the same template.
                    GUI.Box(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2), (screenHeight / 2 - screenHeight / 3 - screenHeight / 10), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nUpgrade your tower's damage\nYou have " + ourCurrentCoins + " coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 - screenWidth / 66), (screenHeight / 11), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "home";
                        PlayHapticFeedBack();
                    }
                    GUI.DrawTexture(new Rect(screenWidth / 7, screenHeight / 3+screenHeight/43, screenWidth / 5, screenWidth / 5), towerDamageImage);
                    string text = "Every tower does damage per shot. This upgrades the damage done per shot for every upgrade.";
                    GUI.Label(new Rect(screenWidth-screenWidth / 3-screenWidth/27, screenHeight / 3-screenHeight/25, screenWidth / 5+screenWidth/30, screenHeight), text);
                    if (GUI.Button(new Rect(((screenWidth / 4) + (screenWidth / 8)), (screenHeight / 3 + screenHeight / 4), ((screenWidth / 6)), ((screenHeight / 6))), "Upgrade")) {
                        // Damage purchase, following the same order: every price read comes before
                        // setCurrentTowerDamageUpgrade.
                        if (CoinManager.getCurrentCoins() >= CoinManager.getNextTowerDamagePrice()){
                            AppStatsManager.setShopUpgradesBought(1);
                            AppStatsManager.setCoinsSpent(CoinManager.getNextTowerDamagePrice());
                            CoinManager.removeCurrentCoints(CoinManager.getNextTowerDamagePrice());
                            CoinManager.setCurrentTowerDamageUpgrade(CoinManager.getNextTowerDamageUpgrade());
                        }
                        else
                            upgradeShopDontHaveEnoughMoney = true;
                        PlayHapticFeedBack();
                    }
                    if (useSmallFont) {
                        GUI.skin.font = smallScreenFont;
                    }
                    GUI.Label(new Rect(((screenWidth / 4) + screenWidth / 10), ((screenHeight / 3)), ((screenWidth / 4)), ((screenHeight / 3))), "You currently get " + CoinManager.getCurrentTowerDamageUpgrade() + "% more damage per upgrade. Upgrade to " + CoinManager.getNextTowerDamageUpgrade() + "% for " + CoinManager.getNextTowerDamagePrice() + " coins?");
                }
                else if (letsShowShopSpecifics == "startingMoney") {
                    // Starting money page, built on the same template.
                    GUI.Box(new Rect((screenWidth / 2 - screenWidth / 4 - screenWidth / 4 / 2), (screenHeight / 2 - screenHeight / 3 - screenHeight / 10), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nUpgrade your starting money\nYou have " + ourCurrentCoins + " coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 - screenWidth / 66), (screenHeight / 11), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "home";
                        PlayHapticFeedBack();
                    }
                    GUI.DrawTexture(new Rect(screenWidth/7, screenHeight / 3+screenHeight/43, screenWidth / 5, screenWidth / 5), startingMoneyImage);
                    string text = "Every map you are allotted money. This increases your starting money at the start of every map.";
                    GUI.Label(new Rect(screenWidth-screenWidth / 3-screenWidth/27, screenHeight / 3-screenHeight/25, screenWidth / 5+screenWidth/30, screenHeight), text);
                    if (GUI.Button(new Rect(((screenWidth / 4) + (screenWidth / 8)), (screenHeight / 3 + screenHeight / 4), ((screenWidth / 6)), ((screenHeight / 6))), "Upgrade")) {
                        // Starting money purchase, with the setter kept last.
                        if (CoinManager.getCurrentCoins() >= CoinManager.getNextStartingMoneyPrice()) {
                            AppStatsManager.setShopUpgradesBought(1);
                            AppStatsManager.setCoinsSpent(CoinManager.getNextStartingMoneyPrice());
                            CoinManager.removeCurrentCoints(CoinManager.getNextStartingMoneyPrice());
                            CoinManager.setCurrentStartingMoneyUpgrade(CoinManager.getNextStartingMoneyUpgrade());
                        }
                        else
                            upgradeShopDontHaveEnoughMoney = true;
                        PlayHapticFeedBack();
                    }
                    if (useSmallFont) {
                        GUI.skin.font = smallScreenFont;
                    }
                    GUI.Label(new Rect((screenWidth / 4 + screenWidth / 10), (screenHeight / 3), (screenWidth / 4), (screenHeight / 3)), "You currently get " + CoinManager.getCurrentStartingMoneyUpgrade() + "% more starting money. Upgrade to " + CoinManager.getNextStartingMoneyUpgrade() + "% for " + CoinManager.getNextStartingMoneyPrice() + " coins?");
                }
                else if (letsShowShopSpecifics == "criticalHit") {
                    // Critical hit page, reached only from the second home page; its close button
                    // still returns to "home".
                    GUI.Box(new Rect(((screenWidth / 2) - (screenWidth / 4) - (screenWidth / 4 / 2)), ((screenHeight / 2) - (screenHeight / 3) - (screenHeight / 10)), ((screenWidth / 2) + (screenWidth / 4)), ((screenHeight / 2) + (screenHeight / 3))), "\nUpgrade your critical hit percentage\nYou have " + ourCurrentCoins + " coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 - screenWidth / 66), (screenHeight / 11), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                        letsShowShopSpecifics = "home";
                        PlayHapticFeedBack();
                    }
                    GUI.DrawTexture(new Rect(screenWidth/7, screenHeight / 3+screenHeight/43, screenWidth / 5, screenWidth / 5), criticalHitImage);
                    string text = "When you are in the first person tower view, if you are on manual or autopilot, you have a chance of hitting a critical hit.";
                    GUI.Label(new Rect(screenWidth-screenWidth / 3-screenWidth/27, screenHeight / 3-screenHeight/25, screenWidth / 5+screenWidth/30, screenHeight), text);
                    if (GUI.Button(new Rect(((screenWidth / 4) + (screenWidth / 8)), (screenHeight / 3 + screenHeight / 4), ((screenWidth / 6)), ((screenHeight / 6))), "Upgrade")) {
                        // Critical hit purchase, with the same checks and order as the other
                        // pages.
                        if (CoinManager.getCurrentCoins() >= CoinManager.getNextCriticalHitPrice()) {
                            AppStatsManager.setShopUpgradesBought(1);
                            AppStatsManager.setCoinsSpent(CoinManager.getNextCriticalHitPrice());
                            CoinManager.removeCurrentCoints(CoinManager.getNextCriticalHitPrice());
                            CoinManager.setCurrentCriticalHitUpgrade(CoinManager.getNextCriticalHitUpgrade());
                        }
                        else
                            upgradeShopDontHaveEnoughMoney = true;
                        PlayHapticFeedBack();
                    }
                    if (useSmallFont) {
                        GUI.skin.font = smallScreenFont;
                    }
                    GUI.Label(new Rect((screenWidth / 4 + screenWidth / 10), (screenHeight / 3), (screenWidth / 4), (screenHeight / 3)), "You currently have a " + CoinManager.getCurrentCriticalHitUpgrade() + "% chance of a critial hit. Upgrade to " + CoinManager.getNextCriticalHitUpgrade() + "% for " + CoinManager.getNextCriticalHitPrice() + " coins?");
                }

                // The warning is checked after every shop page, so a failed purchase stays visible
                // even after switching pages, until it is closed.
                if (upgradeShopDontHaveEnoughMoney) {
                    GUI.Box(new Rect((((screenWidth) / 2) - (((screenWidth / 3) + (screenWidth / 9)) / 2)), (((screenHeight) / 2) - (((screenHeight / 3) + (screenHeight / 9)) / 2)), ((screenWidth / 3 + screenWidth / 9)), ((screenHeight / 3 + screenHeight / 7))), "\n\n\n\nYou don't have enough coins. Go play some more maps to gain more coins.");
                    if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 6), screenHeight / 3 - screenHeight / 23, screenWidth / 25, screenWidth / 25), closeButton, theTransparentGUISkin)) {
                        upgradeShopDontHaveEnoughMoney = false;
                        PlayHapticFeedBack();
                    }
                }
            }

            else if (letsShow == "Options") {
                // Options layout is derived from screen fractions. At 720 high: slider label 1 at
                // 180, slider 1 at 216, slider label 2 at 280, slider 2 at 316, and the toggle
                // rows at 396, 456, 516 and 576, the last holding the Ok button.
                int labelSlider1PositionerY = screenHeight / 4;
                int slider1PositionerY = labelSlider1PositionerY + (screenHeight / 20);
                int labelSlider2PositionerY = (screenHeight / 2) - screenHeight / 9;
                int slider2PositionerY = labelSlider2PositionerY + screenHeight / 20;
                int toggle1PositionerY = slider2PositionerY + (screenHeight / 9);
                int toggle2PositionerY = toggle1PositionerY + screenHeight / 12;
                int toggle3PositionerY = toggle2PositionerY +screenHeight/12;
                int toggle4PositionerY = toggle3PositionerY+screenHeight/12;
                int labelSlider1PositionerX = screenWidth / 4 - screenWidth / 5 / 2;
                int slider1PositionerX = labelSlider1PositionerX + screenWidth / 30;
                int toggle1PositionerX = slider1PositionerX + screenWidth / 6;




                GUI.Box(new Rect((screenWidth / 5 / 2), (screenHeight / 5 / 2), (screenWidth - screenWidth / 5), (screenHeight - screenHeight / 5 + screenHeight / 35)), "\nOptions");


                // The close button hides the overlay and returns to the menu. It does not save in
                // this same click, but the settings were already written on earlier passes.
                if (GUI.Button(new Rect((screenWidth / 2 + screenWidth / 3 + screenWidth / 65), (screenHeight / 9), (screenWidth / 25), (screenWidth / 25)), closeButton, theTransparentGUISkin)) {
                    onOrOff = false;
                    MainMenuManager.goToTheMenu("Menu_To_Options");
                    WhatAmIShowing = "Menu";
                    PlayHapticFeedBack();
                }
                if (useSmallFont) {
                    GUI.skin.font = smallScreenFont;
                }

                GUI.Label(new Rect(labelSlider1PositionerX, labelSlider1PositionerY, screenWidth / 4, screenHeight / 20), "Sound Effects Volume");
                // Both sliders run from 0 to 1. Saving treats a volume of exactly 0 as muted.
                soundEffectsVolume = GUI.HorizontalSlider(new Rect(slider1PositionerX, slider1PositionerY, screenWidth / 7, screenHeight / 15), soundEffectsVolume, 0, 1); //on off when the value is 0
                GUI.Label(new Rect(labelSlider1PositionerX, labelSlider2PositionerY, screenWidth / 4, screenHeight / 20), "Music Volume");
                musicVolume = GUI.HorizontalSlider(new Rect(slider1PositionerX, slider2PositionerY, screenWidth / 7, screenHeight / 15), musicVolume, 0, 1);

                int fovLabelPositionerX = screenWidth / 2 + screenWidth / 20;
                int fovLabelPositionerY = screenHeight / 3 + screenHeight / 17;
                int fovTogglePositionerY = fovLabelPositionerY + screenHeight / 7;
                int fovTogglePositionerX1 = fovLabelPositionerX + 2;
                int fovTogglePositionerX2 = fovTogglePositionerX1 + screenWidth / 9;
                int fovTogglePositionerX3 = fovTogglePositionerX2 + screenWidth / 8;

                // The pan speeds form a radio group. A ticked toggle calls setMeOnly, which clears
                // all three and keeps only itself. Example: with slow set, clicking Fast briefly
                // keeps slow, then Fast clears it and becomes the only one set, and "fast" is
                // remembered.
                slowPanSpeed = GUI.Toggle(new Rect(fovTogglePositionerX1, fovTogglePositionerY, screenWidth / 10, screenHeight / 11), slowPanSpeed, "Slow");
                if (slowPanSpeed) {
                    slowPanSpeed = setMeOnly();
                    lastPanSpeedChecked = "slow";
                }
                normalPanSpeed = GUI.Toggle(new Rect(fovTogglePositionerX2, fovTogglePositionerY, screenWidth / 10, screenHeight / 11), normalPanSpeed, "Normal");
                if (normalPanSpeed) {
                    normalPanSpeed = setMeOnly();
                    lastPanSpeedChecked = "normal";
                }
                fastPanSpeed = GUI.Toggle(new Rect(fovTogglePositionerX3, fovTogglePositionerY, screenWidth / 10, screenHeight / 11), fastPanSpeed, "Fast");
                if (fastPanSpeed) {
                    fastPanSpeed = setMeOnly();
                    lastPanSpeedChecked = "fast";
                }
                // If the user unticked the active speed, all three are now false. This re-ticks
                // the remembered one, so a speed is always chosen.
                makeSureSomethingIsChecked();

                // Undoes the small font so the pan-speed caption and later toggles use the default
                // font.
                if (useSmallFont) {
                    GUI.skin.font = defaultFont;
                }
                GUI.Label(new Rect(fovLabelPositionerX, fovLabelPositionerY, screenWidth / 3, screenHeight / 5), "Menu Camera Pan Speed");


                // The Mute toggles edit the same bools that SaveThePlayerPrefs forces to true when
                // a volume is 0. A zero slider therefore leaves Mute ticked.
                soundEffectsMutedConvertIntToBool = GUI.Toggle(new Rect(toggle1PositionerX, slider1PositionerY, screenWidth / 10, screenHeight / 11), soundEffectsMutedConvertIntToBool, "Mute");
                musicVolumeMutedConvertIntToBool = GUI.Toggle(new Rect(toggle1PositionerX, slider2PositionerY, screenWidth / 10, screenHeight / 11), musicVolumeMutedConvertIntToBool, "Mute");

                showHighDetailConvertIntToBool = GUI.Toggle(new Rect(labelSlider1PositionerX, toggle1PositionerY, screenWidth / 10, screenHeight / 14), showHighDetailConvertIntToBool, "High Detail");
                playVibrationsConvertedIntToBool = GUI.Toggle(new Rect(labelSlider1PositionerX, toggle2PositionerY, screenWidth / 10, screenHeight / 14), playVibrationsConvertedIntToBool, "Play Vibrations");
                showTheFPSConvertIntToBool = GUI.Toggle(new Rect(fovTogglePositionerX1, toggle2PositionerY, screenWidth / 10, screenHeight / 14), showTheFPSConvertIntToBool, "Show your FPS");
                showTheTerrainConvertIntToBool = GUI.Toggle(new Rect(labelSlider1PositionerX, toggle3PositionerY, screenWidth / 10, screenHeight / 14), showTheTerrainConvertIntToBool, "Show the terrain");
                // Saving and reapplying run on every OnGUI call while Options is open, so each
                // change is written to PlayerPrefs and pushed to the managers and scene objects
                // immediately.
                SaveThePlayerPrefs();
                SetThePlayerPrefs();
                // Ok saves and applies once more, then closes the overlay with the same menu move
                // as the close button.
                if (GUI.Button(new Rect(((screenWidth / 2) - ((screenWidth / 6) / 2)), toggle4PositionerY, ((screenWidth / 6)), ((screenHeight / 10))), "Ok")) {
                    SaveThePlayerPrefs();
                    SetThePlayerPrefs();
                    onOrOff = false;
                    MainMenuManager.goToTheMenu("Menu_To_Options");
                    WhatAmIShowing = "Menu";
                    PlayHapticFeedBack();
                }
            }
            else if (letsShow == "Help") {
                // The remaining screens are drawn by the private methods below, chosen by the
                // current letsShow text.
                GUIshowTheHelpMenuGUI();
            }
            else if (letsShow == "stats_appStats") {
                GUIshowTheStats_stats_appStatsGUI();
            }
            else if (letsShow == "stats_towerStats") {
                GUIshowTheStats_towerStatsGUI();
            }
            else if (letsShow == "stats_enemyStats") {
                GUIshowTheStats_enemyStatsGUI();
            }
            else if (letsShow=="Confirm_Exit") {
                GUIshowTheExitConformation();
            }
            else if (letsShow == "cheats") {
                GUIshowCheats();
            }
        }
    }
    #endregion
    #endregion

    #region PrivateMethods

    #region GUImethods
    /// <summary>
    /// Exit confirmation. Cancel hides the overlay, clears letsShow so nothing more is drawn in
    /// this pass, and asks MainMenuManager to turn the button colliders back on. Quit calls
    /// Application.Quit, which has no effect inside the Unity editor.
    /// </summary>
    private void GUIshowTheExitConformation() {
        GUI.Box(new Rect((screenWidth/2-(screenWidth/4)),(screenHeight/2-(screenHeight/4)),(screenWidth/2),(screenHeight/2)),"\nAre you sure you want to quit?");
        if (GUI.Button(new Rect((screenWidth/ 2+screenWidth/25),(screenHeight / 2 + screenHeight / 20), (screenWidth/7),(screenHeight/7)),"Cancel")) {
            onOrOff = false;
            letsShow = string.Empty;
            MainMenuManager.staticReference_turnButtonCollidersOn();
            PlayHapticFeedBack();
        }
        if (GUI.Button(new Rect((screenWidth/ 4 + screenWidth / 15), (screenHeight / 2 + screenHeight / 20),(screenWidth / 7), (screenHeight / 7)),"Quit")) {
            PlayHapticFeedBack();
            Application.Quit();
        }
    }
        #region towerStatsGUI
        /// <summary>
        /// Measures each tower label's wrapped height with theTransparentGUISkin at
        /// theContentsWidth. The draw method stacks the labels by these values, so it must run
        /// before the first draw and again whenever a text changes.
        /// </summary>
        private void setTowerStatsGUILabelHeights() {
            theContentsWidth = screenWidth / 2 + screenWidth / 7;
            towerStatsLabel1Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel1), theContentsWidth);
            towerStatsLabel2Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel2), theContentsWidth);
            towerStatsLabel3Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel3), theContentsWidth);
            towerStatsLabel4Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel4), theContentsWidth);
            towerStatsLabel5Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel5), theContentsWidth);
            towerStatsLabel6Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel6), theContentsWidth);
            towerStatsLabel7Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel7), theContentsWidth);
            towerStatsLabel8Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel8), theContentsWidth);
            towerStatsLabel9Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel9), theContentsWidth);
            towerStatsLabel10Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel10), theContentsWidth);
            towerStatsLabel11Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel11), theContentsWidth);
            towerStatsLabel12Height = theTransparentGUISkin.CalcHeight(new GUIContent(towerStatsLabel12), theContentsWidth);
        }

        /// <summary>
        /// Tower stats panel. It sets the scroll limit for Update, draws the frame and close
        /// button, then stacks the twelve labels inside a scroll view.
        /// </summary>
        private void GUIshowTheStats_towerStatsGUI() {
            maxPosition = towerstatsScrollableHeight;
            GUI.skin.font = defaultFont;
            GUI.Box(new Rect((screenWidth / 4 / 2), (screenHeight / 6 / 2), (screenWidth / 2+screenWidth /4), (screenHeight / 2+screenHeight/3)), "\nTower Information");
            if (GUI.Button(new Rect((screenWidth-(screenWidth/5)+(screenWidth/101)),(screenHeight/10-(screenHeight/90)),(screenWidth/18),(screenWidth/18)),closeButton,theTransparentGUISkin)) {
                onOrOff = false;
                MainMenuManager.goToTheMenu("Menu_To_AppStats");
                WhatAmIShowing = "Menu";
                PlayHapticFeedBack();
            }
            #region Scrollable
            Rect viewableArea = new Rect((screenWidth / 3 / 2), (screenHeight / 4 + screenHeight / 15), (screenWidth / 2 + screenWidth / 6), (screenHeight / 2));
            // A zero content width keeps the view from scrolling sideways; only the height, the
            // fixed scrollable height, sets the vertical range.
            Rect scrollableArea = new Rect(0, 0, 0, towerstatsScrollableHeight);


            
            // BeginScrollView returns the offset after any drag or scrollbar input. Storing it
            // back lets that input and Update's flick glide act on the same value.
            scrollPosition = GUI.BeginScrollView(viewableArea, scrollPosition, scrollableArea);

            float upTheLabel = 0;

            GUI.skin.label.normal.textColor = towerStatsLabel1Color;
            GUI.skin.label.font = BoldFont;
            // Each label's y is the sum of the heights above it. For example, a 30-pixel title and
            // a 60-pixel body put the third label at y 90.
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel1Height), towerStatsLabel1);

            GUI.skin.label.normal.textColor = towerStatsLabel2Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += towerStatsLabel1Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel2Height), towerStatsLabel2);

            GUI.skin.label.normal.textColor = towerStatsLabel3Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += towerStatsLabel2Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel3Height), towerStatsLabel3);

            GUI.skin.label.normal.textColor = towerStatsLabel4Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += towerStatsLabel3Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel4Height), towerStatsLabel4);

            GUI.skin.label.normal.textColor = towerStatsLabel5Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += towerStatsLabel4Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel5Height), towerStatsLabel5);

            GUI.skin.label.normal.textColor = towerStatsLabel6Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += towerStatsLabel5Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel6Height), towerStatsLabel6);

            GUI.skin.label.normal.textColor = towerStatsLabel7Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += towerStatsLabel6Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel7Height), towerStatsLabel7);

            GUI.skin.label.normal.textColor = towerStatsLabel8Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += towerStatsLabel7Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel8Height), towerStatsLabel8);

            GUI.skin.label.normal.textColor = towerStatsLabel9Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += towerStatsLabel8Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel9Height), towerStatsLabel9);

            GUI.skin.label.normal.textColor = towerStatsLabel10Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += towerStatsLabel9Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel10Height), towerStatsLabel10);

            GUI.skin.label.normal.textColor = towerStatsLabel11Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += towerStatsLabel10Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel11Height), towerStatsLabel11);

            GUI.skin.label.normal.textColor = towerStatsLabel12Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += towerStatsLabel11Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, towerStatsLabel12Height), towerStatsLabel12);

            GUI.EndScrollView();
            // The label text colour is reset to white so the coloured headings do not tint other
            // screens drawn later.
            GUI.skin.label.normal.textColor = Color.white;
            #endregion
        }
        #endregion
        #region enemyStatsGUI
        /// <summary>
        /// Same measurement as the tower labels, for the enemy panel. It sets theContentsWidth to
        /// the same value.
        /// </summary>
        private void setEnemyStatsGUILabelHeights() {
            theContentsWidth = (screenWidth / 2) + (screenWidth / 7);
            enemyStatsLabel1Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel1), theContentsWidth);
            enemyStatsLabel2Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel2), theContentsWidth);
            enemyStatsLabel3Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel3), theContentsWidth);
            enemyStatsLabel4Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel4), theContentsWidth);
            enemyStatsLabel5Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel5), theContentsWidth);
            enemyStatsLabel6Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel6), theContentsWidth);
            enemyStatsLabel7Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel7), theContentsWidth);
            enemyStatsLabel8Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel8), theContentsWidth);
            enemyStatsLabel9Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel9), theContentsWidth);
            enemyStatsLabel10Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel10), theContentsWidth);
            enemyStatsLabel11Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel11), theContentsWidth);
            enemyStatsLabel12Height = theTransparentGUISkin.CalcHeight(new GUIContent(enemyStatsLabel12), theContentsWidth);
        }

        /// <summary>
        /// Enemy stats panel, drawn exactly like the tower panel but with its own labels and scroll
        /// limit.
        /// </summary>
        private void GUIshowTheStats_enemyStatsGUI() {
            maxPosition = enemystatsScrollableHeight;
            GUI.skin.font = defaultFont;
            GUI.Box(new Rect((screenWidth / 4 / 2),(screenHeight / 6 / 2), (screenWidth / 2+screenWidth /4),(screenHeight / 2+screenHeight/3)), "\nEnemy Information");
            if (GUI.Button(new Rect((screenWidth-(screenWidth / 5)+(screenWidth / 101)), (screenHeight / 10-(screenHeight / 90)),(screenWidth / 18),(screenWidth / 18)), closeButton,theTransparentGUISkin)) {
                onOrOff = false;
                MainMenuManager.goToTheMenu("Menu_To_AppStats");
                WhatAmIShowing = "Menu";
                PlayHapticFeedBack();
            }
            #region Scrollable
            Rect viewableArea = new Rect(((screenWidth / 3) / 2), ((screenHeight / 4) + (screenHeight / 15)), ((screenWidth / 2) + (screenWidth / 6)), ((screenHeight / 2)));
            Rect scrollableArea = new Rect(0, 0, 0, enemystatsScrollableHeight);
            scrollPosition = GUI.BeginScrollView(viewableArea, scrollPosition, scrollableArea);

            // Labels are stacked by their measured heights, alternating a bold title with a
            // normal-font body.
            float upTheLabel = 0;
            GUI.skin.label.normal.textColor = enemyStatsLabel1Color;
            GUI.skin.label.font = BoldFont;
            GUI.Label(new Rect(0, upTheLabel, theContentsWidth, enemyStatsLabel1Height), enemyStatsLabel1);

            GUI.skin.label.normal.textColor = enemyStatsLabel2Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += enemyStatsLabel1Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel2Height), enemyStatsLabel2);

            GUI.skin.label.normal.textColor = enemyStatsLabel3Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += enemyStatsLabel2Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel3Height), enemyStatsLabel3);

            GUI.skin.label.normal.textColor = enemyStatsLabel4Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += enemyStatsLabel3Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel4Height), enemyStatsLabel4);

            GUI.skin.label.normal.textColor = enemyStatsLabel5Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += enemyStatsLabel4Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel5Height), enemyStatsLabel5);

            GUI.skin.label.normal.textColor = enemyStatsLabel6Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += enemyStatsLabel5Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel6Height), enemyStatsLabel6);

            GUI.skin.label.normal.textColor = enemyStatsLabel7Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += enemyStatsLabel6Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel7Height), enemyStatsLabel7);

            GUI.skin.label.normal.textColor = enemyStatsLabel8Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += enemyStatsLabel7Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel8Height), enemyStatsLabel8);

            GUI.skin.label.normal.textColor = enemyStatsLabel9Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += enemyStatsLabel8Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel9Height), enemyStatsLabel9);

            GUI.skin.label.normal.textColor = enemyStatsLabel10Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += enemyStatsLabel9Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel10Height), enemyStatsLabel10);

            GUI.skin.label.normal.textColor = enemyStatsLabel11Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += enemyStatsLabel10Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel11Height), enemyStatsLabel11);

            GUI.skin.label.normal.textColor = enemyStatsLabel12Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += enemyStatsLabel11Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, enemyStatsLabel12Height), enemyStatsLabel12);

            GUI.EndScrollView();
            // White is restored after the scroll view so later screens are not drawn in the last
            // label's colour.
            GUI.skin.label.normal.textColor = Color.white;
            #endregion
        }
        #endregion
        #region helpMenuGUI
        /// <summary>
        /// Measures the help labels the same way. This runs between the tower and enemy
        /// measurements in Awake.
        /// </summary>
        private void sethelpMenuGUILabelHeights() {
            theContentsWidth = screenWidth / 2 + screenWidth / 7;
            helpMenuLabel1Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel1), theContentsWidth);
            helpMenuLabel2Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel2), theContentsWidth);
            helpMenuLabel3Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel3), theContentsWidth);
            helpMenuLabel4Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel4), theContentsWidth);
            helpMenuLabel5Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel5), theContentsWidth);
            helpMenuLabel6Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel6), theContentsWidth);
            helpMenuLabel7Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel7), theContentsWidth);
            helpMenuLabel8Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel8), theContentsWidth);
            helpMenuLabel9Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel9), theContentsWidth);
            helpMenuLabel10Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel10), theContentsWidth);
            helpMenuLabel11Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel11), theContentsWidth);
            helpMenuLabel12Height = theTransparentGUISkin.CalcHeight(new GUIContent(helpMenuLabel12), theContentsWidth);
        }

        void GUIshowTheHelpMenuGUI()
        {
            // Help FAQ panel. It also holds the two-step hidden entrance to the cheat menu.
            maxPosition = helpMenuScrollableHeight;
            GUI.skin.font = defaultFont;
            GUI.Box(new Rect((screenWidth / 4 / 2), (screenHeight / 6 / 2), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nHelp FAQ");
            if (GUI.Button(new Rect((screenWidth - (screenWidth / 5) + (screenWidth / 101)), (screenHeight / 10 - (screenHeight / 90)), (screenWidth / 18), (screenWidth / 18)), closeButton, theTransparentGUISkin)) {
                // Closing help resets the hidden-tap counter, so the cheat entrance has to be
                // found again next time.
                firstStageForCheatMenu = 0;
                onOrOff = false;
                MainMenuManager.goToTheMenu("Menu_To_Help");
                WhatAmIShowing = "Menu";
                PlayHapticFeedBack();
            }
            #region Scrollable
            Rect viewableArea = new Rect((screenWidth / 3 / 2), ((screenHeight / 4) + (screenHeight / 15)), (screenWidth / 2 + screenWidth / 6), (screenHeight/2));
            Rect scrollableArea = new Rect(0, 0, 0, helpMenuScrollableHeight);
            scrollPosition = GUI.BeginScrollView(viewableArea, scrollPosition, scrollableArea);

            // The help labels are stacked the same way as the stats labels.
            float upTheLabel = 0;
            GUI.skin.label.normal.textColor = helpMenuLabel1Color;
            GUI.skin.label.font = BoldFont;
            GUI.Label(new Rect(0, upTheLabel, theContentsWidth, helpMenuLabel1Height), helpMenuLabel1);

            GUI.skin.label.normal.textColor = helpMenuLabel2Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += helpMenuLabel1Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel2Height), helpMenuLabel2);

            GUI.skin.label.normal.textColor = helpMenuLabel3Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += helpMenuLabel2Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel3Height), helpMenuLabel3);

            GUI.skin.label.normal.textColor = helpMenuLabel4Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += helpMenuLabel3Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel4Height), helpMenuLabel4);

            GUI.skin.label.normal.textColor = helpMenuLabel5Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += helpMenuLabel4Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel5Height), helpMenuLabel5);

            GUI.skin.label.normal.textColor = helpMenuLabel6Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += helpMenuLabel5Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel6Height), helpMenuLabel6);

            GUI.skin.label.normal.textColor = helpMenuLabel7Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += helpMenuLabel6Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel7Height), helpMenuLabel7);

            GUI.skin.label.normal.textColor = helpMenuLabel8Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += helpMenuLabel7Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel8Height), helpMenuLabel8);

            GUI.skin.label.normal.textColor = helpMenuLabel9Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += helpMenuLabel8Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel9Height), helpMenuLabel9);

            GUI.skin.label.normal.textColor = helpMenuLabel10Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += helpMenuLabel9Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel10Height), helpMenuLabel10);

            GUI.skin.label.normal.textColor = helpMenuLabel11Color;
            GUI.skin.label.font = BoldFont;
            upTheLabel += helpMenuLabel10Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel11Height), helpMenuLabel11);

            GUI.skin.label.normal.textColor = helpMenuLabel12Color;
            GUI.skin.label.font = Normalfont;
            upTheLabel += helpMenuLabel11Height;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, helpMenuLabel12Height), helpMenuLabel12);
        

            // The first hidden button sits at the bottom of the scroll content, at maxPosition -
            // screenHeight/7 (at 720 high, 2160 - 102 = 2058). It can only be reached by scrolling
            // to the end, and it takes two taps.
            if (firstStageForCheatMenu < 2) {
                if (GUI.Button(new Rect(0, (maxPosition - (screenHeight / 7)), (screenWidth / 7), (screenHeight / 7)), ".", theTransparentGUISkin)) {
                    firstStageForCheatMenu++;
                    PlayHapticFeedBack();
                }
            }

            GUI.EndScrollView();
            GUI.skin.label.normal.textColor = Color.white;
            #endregion
            // The second hidden button lies outside the scroll view at the top-right corner. It
            // resets the scroll to the top and switches both screen fields to "cheats", so the
            // change applies in this same pass.
            if (firstStageForCheatMenu >= 2) {
                if (GUI.Button(new Rect(screenWidth-(screenWidth/10),0, (screenWidth / 10), (screenHeight / 10)), ".", theTransparentGUISkin)) {
                    scrollPosition = new Vector2(0, 0); 
                    WhatAmIShowing = "cheats";
                    letsShow = "cheats";
                    PlayHapticFeedBack();
                }
            }
        }
        #endregion
        #region appStatsGUI
        /// <summary>
        /// Global app stats page, drawn in two columns of labels; the Refresh button restarts the
        /// fetch.
        /// </summary>
        private void GUIshowTheStats_stats_appStatsGUI() {

            GUI.Box(new Rect(0, 0, screenWidth, screenHeight), "\nGlobal App Statisitcs");
            if (GUI.Button(new Rect(screenWidth - (screenWidth / 15), (screenHeight / 70), screenWidth / 18, screenWidth / 18), closeButton, theTransparentGUISkin)) {
                onOrOff = false;
                MainMenuManager.goToTheMenu("Menu_To_AppStats");
                WhatAmIShowing = "Menu";
                PlayHapticFeedBack();
            }
            if (useSmallFont) {
                GUI.skin.font = smallScreenFont;
            }

            int labelLengthX = screenWidth / 2 + screenWidth / 4;
            int labelLengthY = screenHeight / 10;

            // The rows step down by screenHeight/14 and the right column starts half a screen to
            // the right. At 1280 wide, the left column is at x 91 and the right at x 731. Slots 4
            // to 6 are drawn in rows seven, five and six, so the screen order differs from the
            // array order.
            Rect labelOne = new Rect(screenWidth / 14, (screenHeight / 5 + screenHeight / 35), labelLengthX, labelLengthY);
            Rect labelTwo = new Rect(labelOne.x, labelOne.y + screenHeight / 14, labelOne.width, labelOne.height);
            Rect labelThree = new Rect(labelTwo.x, labelTwo.y + screenHeight / 14, labelTwo.width, labelTwo.height);
            Rect labelFour = new Rect(labelThree.x, labelThree.y + screenHeight / 14, labelThree.width, labelThree.height);
            Rect labelFive = new Rect(labelFour.x, labelFour.y + screenHeight / 14, labelFour.width, labelFour.height);
            Rect labelSix = new Rect(labelFive.x, labelFive.y + screenHeight / 14, labelFive.width, labelFive.height);
            Rect labelSeven = new Rect(labelSix.x, labelSix.y + screenHeight / 14, labelSix.width, labelSix.height);

            Rect labelEight = new Rect(labelOne.x + screenWidth / 2, labelOne.y, labelOne.width, labelOne.height);
            Rect labelNine = new Rect(labelEight.x, labelOne.y + screenHeight / 14, labelOne.width, labelOne.height);
            Rect labelTen = new Rect(labelEight.x, labelTwo.y + screenHeight / 14, labelOne.width, labelOne.height);
            Rect labelEleven = new Rect(labelEight.x, labelThree.y + screenHeight / 14, labelOne.width, labelOne.height);
            Rect labelTwelve = new Rect(labelEight.x, labelFour.y + screenHeight / 14, labelOne.width, labelOne.height);
            Rect labelThirteen = new Rect(labelEight.x, labelFive.y + screenHeight / 14, labelOne.width, labelOne.height);


            // Slot 12 decides the formatting. If it still contains part of a placeholder text
            // ("Loading...", "No internet", "Error."), every slot is shown as raw text.
            if (appStatsInformation[12].Contains("oadi") || appStatsInformation[12].Contains("inter") || appStatsInformation[12].Contains("rror")) {
                GUI.Label(labelOne, "Total points: " + appStatsInformation[0]);
                GUI.Label(labelTwo, "App run time: " + appStatsInformation[1]);
                GUI.Label(labelThree, "Lifes lost: " + appStatsInformation[2]);
                GUI.Label(labelFour, "Number of maps played: " + appStatsInformation[3]);
                GUI.Label(labelSeven, "Number of maps unlocked: " + appStatsInformation[4]);
                GUI.Label(labelFive, "Waves played: " + appStatsInformation[5]);
                GUI.Label(labelSix, "Money gained: " + appStatsInformation[6]);
                GUI.Label(labelEight, "Money spent: " + appStatsInformation[7]);
                GUI.Label(labelNine, "Coins gained: " + appStatsInformation[8]);
                GUI.Label(labelTen, "Coins spent: " + appStatsInformation[9]);
                GUI.Label(labelEleven, "Enemys killed: " + appStatsInformation[10]);
                GUI.Label(labelTwelve, "Towers built: " + appStatsInformation[11]);
                GUI.Label(labelThirteen, "Shop upgrades bought: " + appStatsInformation[12]);
            }
            else {
                // Otherwise each slot except 1 must hold an integer string, since int.Parse throws
                // on anything else. "n0" adds group separators: 12345 becomes "12,345" under an
                // English culture. Slot 1, the run time, is shown as is.
                GUI.Label(labelOne, "Total points: " + int.Parse(appStatsInformation[0]).ToString("n0"));
                GUI.Label(labelTwo, "App run time: " + appStatsInformation[1]);
                GUI.Label(labelThree, "Lifes lost: " + int.Parse(appStatsInformation[2]).ToString("n0"));
                GUI.Label(labelFour, "Number of maps played: " + int.Parse(appStatsInformation[3]).ToString("n0"));
                GUI.Label(labelSeven, "Number of maps unlocked: " + int.Parse(appStatsInformation[4]).ToString("n0"));
                GUI.Label(labelFive, "Waves played: " + int.Parse(appStatsInformation[5]).ToString("n0"));
                GUI.Label(labelSix, "Money gained: " + int.Parse(appStatsInformation[6]).ToString("n0"));
                GUI.Label(labelEight, "Money spent: " + int.Parse(appStatsInformation[7]).ToString("n0"));
                GUI.Label(labelNine, "Coins gained: " + int.Parse(appStatsInformation[8]).ToString("n0"));
                GUI.Label(labelTen, "Coins spent: " + int.Parse(appStatsInformation[9]).ToString("n0"));
                GUI.Label(labelEleven, "Enemys killed: " + int.Parse(appStatsInformation[10]).ToString("n0"));
                GUI.Label(labelTwelve, "Towers built: " + int.Parse(appStatsInformation[11]).ToString("n0"));
                GUI.Label(labelThirteen, "Shop upgrades bought: " + int.Parse(appStatsInformation[12]).ToString("n0"));
            }
            

            if (GUI.Button(new Rect(screenWidth / 100, screenHeight - (screenHeight / 7) - (screenWidth / 100), (screenWidth / 7), (screenHeight / 7)), "Refresh")) {
                // Refresh first reports the run time since the last report and resets the
                // baseline, matching the focus-loss and disable handlers.
                AppStatsManager.setAppRunTime((int)Time.time - runtime);
                AppStatsManager.sendTheAppStatsData();

                runtime = (int)Time.time;
               
                // The loop fills slots 0 to 12 with "Loading...". Slot 12 is included, so the
                // raw-text branch is used until new data arrives.
                for (int i = 0; i < (appStatsInformation.Length - 1); i++) { appStatsInformation[i] = "Loading..."; }
                // Clearing both flags makes the next Update start a new request, provided the
                // stats page is still shown.
                haveWeInitializedYet = false;
                shouldWeRetreaveAppStats = true;

                PlayHapticFeedBack();
            }
            // The default font is restored because this page may have switched to the small font.
            GUI.skin.font = defaultFont;
        }
        #endregion
        #region cheats
        /// <summary>
        /// Called once from Awake. The toggle states are local copies until
        /// setTheCheatsThatHaveBeenSet writes them back.
        /// </summary>
        private void getCheatValuesOnce() {
            cheatValue1 = CheatManager.areAdsOn();
            cheatValue2 = CheatManager.isMinitureModeOn();
        }
        /// <summary>
        /// Called from Update while the cheat menu is shown. It only decides visibility and does
        /// not change the toggle states.
        /// </summary>
        private void updateCheatValues() {
            doWeKnowCheat1 = CheatManager.doWeKnowAboutAds();
            doWeKnowCheat2 = CheatManager.doWeKnowAboutMinitureMode();
        }
        /// <summary>
        /// Pushes both toggle states to CheatManager. It runs only when the cheat menu's close
        /// button is pressed.
        /// </summary>
        private void setTheCheatsThatHaveBeenSet() {
            CheatManager.toggleAds(cheatValue1);
            CheatManager.toggleMinitureMode(cheatValue2);
        }

        /// <summary>
        /// Cheat menu panel. It borrows the help panel's scroll height as its limit and content
        /// size.
        /// </summary>
        void GUIshowCheats() {
            maxPosition = helpMenuScrollableHeight;
            GUI.skin.font = defaultFont;
            GUI.Box(new Rect((screenWidth / 4 / 2), (screenHeight / 6 / 2), (screenWidth / 2 + screenWidth / 4), (screenHeight / 2 + screenHeight / 3)), "\nSecret Cheat Menu");
            
            if (GUI.Button(new Rect((screenWidth - (screenWidth / 5) + (screenWidth / 101)), (screenHeight / 10 - (screenHeight / 90)), (screenWidth / 18), (screenWidth / 18)), closeButton, theTransparentGUISkin)) {
                // Closing returns to help rather than the main menu: it resets the hidden-tap
                // counter, switches both screen fields to "Help" and commits the toggle states.
                firstStageForCheatMenu = 0;
                WhatAmIShowing = "Help";
                letsShow = "Help";
                setTheCheatsThatHaveBeenSet();
                PlayHapticFeedBack();
            }

            if (GUI.Button(new Rect(screenWidth/2-screenWidth/4-screenWidth/4/2+screenWidth/60, (screenHeight / 2 - screenHeight/3 - screenHeight / 13), ((screenWidth / 5)), ((screenHeight / 6))), "Cheats: " + CheatManager.getOurCheatsStatus())) {
                // The master switch compares CheatManager's status string with "on" and asks for
                // the opposite.
                if (CheatManager.getOurCheatsStatus() == "on") {
                    CheatManager.toggleCheats(false);
                }
                else {
                    CheatManager.toggleCheats(true);
                }
                PlayHapticFeedBack();
            }
            #region Scrollable
            Rect viewableArea = new Rect((screenWidth / 3 / 2), (screenHeight / 4 + screenHeight / 15), (screenWidth / 2 + screenWidth / 6), (screenHeight / 2));
            Rect scrollableArea = new Rect(0, 0, 0, helpMenuScrollableHeight);
            scrollPosition = GUI.BeginScrollView(viewableArea, scrollPosition, scrollableArea);

            // The field is centred in the scroll view. At 1280 wide, the view is 853 wide and the
            // field 682, so x = 426 - 341 = 85.
            OurCheatEntered = GUI.TextField(new Rect(((screenWidth / 2 + screenWidth / 6)/2 - (screenWidth / 3 + screenWidth / 5) / 2), 0, (screenWidth / 3 + screenWidth / 5), (screenHeight / 10)), OurCheatEntered);
            if (GUI.Button(new Rect(((screenWidth / 2 + screenWidth / 6) / 2 - (screenWidth / 18)), (screenHeight / 9 + (screenHeight / 60)), (screenWidth / 8), (screenHeight / 8)), "Submit")) {
                // Submit hands the typed text to CheatManager, and the field then shows whatever
                // string comes back.
                OurCheatEntered = CheatManager.didWeEnterACorrectCheat(OurCheatEntered);
                PlayHapticFeedBack();
            }

            // Vertical layout: at 720 high, the note starts at y 180, the first cheat row at 180 +
            // 144 + 36 = 360, and the second at 432.
            float upTheLabel = screenHeight / 8 + screenHeight/8;
            GUI.skin.label.normal.textColor = Color.red;
            GUI.Label(new Rect((0), upTheLabel, theContentsWidth, (screenHeight / 5)), "!NOTE!\nEnabling cheats might make some devices lag even more.");
            GUI.skin.label.normal.textColor = Color.white;
            upTheLabel += (screenHeight / 5) + (screenHeight / 20);

            // An unlearned cheat shows only "Unknown cheat" and keeps its stored value, which is
            // still written back when the menu closes.
            if (doWeKnowCheat1) {
                cheatValue1 = GUI.Toggle(new Rect((0), upTheLabel, (screenWidth / 3), (screenHeight / 11)), cheatValue1, "Display ads");
            }
            else {
                GUI.Label(new Rect((0), upTheLabel, (screenWidth / 3), (screenHeight / 10)), "Unknown cheat");
            }
            upTheLabel += (screenHeight / 10);

            if (doWeKnowCheat2) {
                cheatValue2 = GUI.Toggle(new Rect((0), upTheLabel, (screenWidth / 3), (screenHeight / 11)), cheatValue2, "Miniture Mode");
            }
            else {
                GUI.Label(new Rect((0), upTheLabel, (screenWidth / 3), (screenHeight / 10)), "Unknown cheat");
            }

            GUI.EndScrollView();
            GUI.skin.label.normal.textColor = Color.white;
            #endregion
        }
        #endregion
    #endregion

    #endregion
    #region StaticVariableManagment

    //Shows only the gui we want;
    public static string WhatAmIShowing = "blah";
    /// <summary>
    /// Static and shared by all code. It is cleared after every map switch and set again through
    /// setShowingNextOrPreviousButton; while false, the map screen and its swipes are disabled.
    /// </summary>
    public static bool ShowNextAndPreviousButtons = true;

    /// <summary>
    /// Entry point used by other code to open or close a screen. Both statics are read at the next
    /// Update, not at once.
    /// </summary>
    public static void turnOnUI(bool turnOnOrOff, string whatToTurnOn ) {
        onOrOff = turnOnOrOff;
        WhatAmIShowing = whatToTurnOn;
    }


	private void SetThePlayerPrefs ()
	{
        //SOUND EFFECTS
        AudioManager.PlaySoundEffects(soundEffectsMutedConvertIntToBool);
        // Pushes the current field values to AudioManager, VibrationManager, the scene objects and
        // MainMenuManager. It does not write to PlayerPrefs.
        AudioManager.SetSFXVolume (soundEffectsVolume);
		AudioManager.SetMusicVolume (musicVolume);
		AudioManager.PlayingMusic (musicVolumeMutedConvertIntToBool);

        //VIBRATIONS
        VibrationManager.setVibrations(playVibrationsConvertedIntToBool);

        //HIGH GAME DETAIL
        if (showHighDetailConvertIntToBool) {
            // A prefab copy created with Instantiate is named with "(Clone)" appended, so this
            // lookup finds an earlier copy and keeps the code from creating a second one.
            if(GameObject.Find(HighDetailPrefab.name + "(Clone)") == null) {
                Instantiate(HighDetailPrefab);
            }
        }
        else {
            if (GameObject.Find(HighDetailPrefab.name + "(Clone)") != null) {
                // The name lookup is repeated to get the object to destroy; the clone is removed
                // when high detail is off.
                Destroy(GameObject.Find(HighDetailPrefab.name + "(Clone)"));
            }
        }

        //SHOW FPS
        if (showTheFPSConvertIntToBool) {
            // The FPS object uses the same find-or-create and find-and-destroy pattern keyed on
            // its clone name.
            if (GameObject.Find(theFPSPrefab.name + "(Clone)") == null) {
                Instantiate(theFPSPrefab);
            }
        }
        else {
            if (GameObject.Find(theFPSPrefab.name + "(Clone)") != null) {
                Destroy(GameObject.Find(theFPSPrefab.name + "(Clone)"));
            }
        }

        //SHOW TERRAIN
        if (showTheTerrainConvertIntToBool) {
            // The terrain is toggled in place with SetActive rather than created or destroyed.
            theTerrainPrefab.gameObject.SetActive(true);
        }
        else {
            theTerrainPrefab.gameObject.SetActive(false);
        }

        //CAMERA PAN SPEED
        MainMenuManager.setCameraPanSpeedMode(cameraPanSpeedMode);
    }






	private void SaveThePlayerPrefs()
	{
		// Writes every setting to PlayerPrefs. A volume of exactly 0 also forces the matching mute
		// flag on, and that flag stays on after the volume is raised again until the toggle is
		// cleared.
		PlayerPrefs.SetFloat("currentSoundEffectsVolume", soundEffectsVolume);
		if (soundEffectsVolume == 0) {
			soundEffectsMutedConvertIntToBool = true;
		}
		if (soundEffectsMutedConvertIntToBool == true) {
			PlayerPrefs.SetInt ("doIPlaySoundEffects", 1);
		} else {
			PlayerPrefs.SetInt ("doIPlaySoundEffects", 0);
		}


		// Music uses the same rule: its mute flag is forced to true whenever the saved volume is
		// 0.
		PlayerPrefs.SetFloat ("currentMusicVolume", musicVolume); //on off when the value is 0
		if (musicVolume == 0) {
			musicVolumeMutedConvertIntToBool = true;

		}
		if (musicVolumeMutedConvertIntToBool == true) {
			PlayerPrefs.SetInt ("doIPlayMusic", 1);
		} else {
			PlayerPrefs.SetInt ("doIPlayMusic", 0);
		}
        //High game detail
        if (showHighDetailConvertIntToBool == true) {
            PlayerPrefs.SetInt("highDetailOn", 1);
        }
        else {
            PlayerPrefs.SetInt("highDetailOn", 0);
        }

        //Vibrations
        if(playVibrationsConvertedIntToBool) {
            PlayerPrefs.SetInt("doIUseVibrations", 1);
        }
        else {
            PlayerPrefs.SetInt("doIUseVibrations", 0);
        }

        // Only the first true pan-speed flag is written. When none is true, the stored value and
        // cameraPanSpeedMode stay unchanged.
        if (slowPanSpeed) {
            PlayerPrefs.SetFloat("theCameraPanSpeedMode", 0.08f);
            cameraPanSpeedMode = 0.08f;
        }
        else if (normalPanSpeed) {
            PlayerPrefs.SetFloat("theCameraPanSpeedMode", 0.13f);
            cameraPanSpeedMode = 0.13f;
        }
        else if (fastPanSpeed) {
            PlayerPrefs.SetFloat("theCameraPanSpeedMode", 0.2f);
            cameraPanSpeedMode = 0.2f;
        }

        //Show FPS
        if (showTheFPSConvertIntToBool) {
            PlayerPrefs.SetInt("showFPS", 1);
        }
        else {
            PlayerPrefs.SetInt("showFPS", 0);
        }

        //Show terrain
        if (showTheTerrainConvertIntToBool) {
            PlayerPrefs.SetInt("showTerrain", 1);
        }
        else {
            PlayerPrefs.SetInt("showTerrain", 0);
        }
    }

    /// <summary>
    /// Loads every setting into the working fields and applies the high-detail and terrain state at
    /// once. Absent keys default to on for high detail, vibrations, FPS and terrain, and to 0.13
    /// (normal) for the pan speed.
    /// </summary>
    private void InitalizeThePlayerPrefs()
    {
        soundEffectsVolume = PlayerPrefsManager.getSoundEffectsVolume();
        soundEffectsMuted = PlayerPrefsManager.doWePlaySoundEffect();

        // Sound effects count as muted when the stored volume is 0 or the stored flag is 1.
        if (soundEffectsVolume == 0)
        {
            soundEffectsMutedConvertIntToBool = true;
        }
        else if (soundEffectsMuted == 1)
        {
            soundEffectsMutedConvertIntToBool = true;
        }
        else
        {
            soundEffectsMutedConvertIntToBool = false;
        }
        musicVolume = PlayerPrefsManager.getMusicVolume();




        musicVolumeMuted = PlayerPrefsManager.doWePlayMusic();
        // Music follows the same rule: muted on a zero volume or a stored flag of 1.
        if (musicVolume == 0)
        {
            musicVolumeMutedConvertIntToBool = true;

        }
        else if (musicVolumeMuted == 1)
        {
            musicVolumeMutedConvertIntToBool = true;
        }
        else
        {
            musicVolumeMutedConvertIntToBool = false;
        }
        showHighDetail = PlayerPrefs.GetInt("highDetailOn", 1);
        if (showHighDetail == 1){
            showHighDetailConvertIntToBool = true;
        }
        else {
            showHighDetailConvertIntToBool = false;
        }
        //instantiate the object that does high game detail
        if (showHighDetailConvertIntToBool) {
            // Only creates the high-detail clone here. Removing it when the setting is off is left
            // to SetThePlayerPrefs, which Awake calls next.
            if (GameObject.Find(HighDetailPrefab.name + "(Clone)") == null) {
                Instantiate(HighDetailPrefab);
            }
        }
        playVibrations = PlayerPrefs.GetInt("doIUseVibrations", 1);
        if (playVibrations == 1) {
            playVibrationsConvertedIntToBool = true; 
        }
        else {
            playVibrationsConvertedIntToBool = false;
        }

        // The stored value is matched exactly against the same float literals that saving writes,
        // so they compare equal. Stored 0.2 selects fast, a missing key gives 0.13 and selects
        // normal, and any other value also selects fast.
        cameraPanSpeedMode = PlayerPrefs.GetFloat("theCameraPanSpeedMode", 0.13f);
        if (cameraPanSpeedMode == 0.08f) {
            slowPanSpeed = true;
        }
        else if (cameraPanSpeedMode == 0.13f) {
            normalPanSpeed = true;
        }
        else {
            fastPanSpeed = true;
        }

        showTheFPS = PlayerPrefs.GetInt("showFPS", 1);
        if (showTheFPS == 1) {
            showTheFPSConvertIntToBool = true;
        }
        else {
            showTheFPSConvertIntToBool = false;
        }

        showTheTerrain = PlayerPrefs.GetInt("showTerrain", 1);
        if (showTheTerrain == 1) {
            showTheTerrainConvertIntToBool = true;
            // The terrain is shown or hidden immediately, before SetThePlayerPrefs applies the
            // same value again.
            theTerrainPrefab.gameObject.SetActive(true);
        }
        else {
            showTheTerrainConvertIntToBool = false;
            theTerrainPrefab.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears all three pan-speed flags and returns true, so the caller keeps only its own flag by
    /// assigning the result to itself.
    /// </summary>
    private bool setMeOnly() {
        slowPanSpeed = false;
        normalPanSpeed = false;
        fastPanSpeed = false;
        return true;
    }
    /// <summary>
    /// Restores the remembered speed when all three flags are false. When nothing has been ticked
    /// yet, "blank" falls back to normal.
    /// </summary>
    private void makeSureSomethingIsChecked() {
        if (!normalPanSpeed && !slowPanSpeed && !fastPanSpeed) {
            if (lastPanSpeedChecked == "blank") {
                normalPanSpeed = true;
            }
            else if (lastPanSpeedChecked == "slow") {
                slowPanSpeed = true;
            }
            else if (lastPanSpeedChecked == "normal") {
                normalPanSpeed = true;
            }
            else if (lastPanSpeedChecked == "fast") {
                fastPanSpeed = true;
            }
        }
    }

    /// <summary>
    /// Maps the new, already-wrapped index and the direction to the transition name for
    /// MainMenuManager.remoteMapSelection. Forward to index n gives "Map(n-1)_To_Map(n)", and a
    /// wrap forward to 0 gives "First_Map". Backward to 0 gives "Map0_To_Map1", and backward to 1
    /// through 10 gives "Last_Map". Indices without a case return "hi".
    /// </summary>
    private string figureOutWhatTheNextMapIs(bool previousButtonHit) {
        if (previousButtonHit) {
            switch(whatMapAreWeShowing) {
                case 0:
                    return "Map0_To_Map1";
                case 1:
                    return "Last_Map";
                case 2:
                    return "Last_Map";
                case 3:
                    return "Last_Map";
                case 4:
                    return "Last_Map";
                case 5:
                    return "Last_Map";
                case 6:
                    return "Last_Map";
                case 7:
                    return "Last_Map";
                case 8:
                    return "Last_Map";
                case 9:
                    return "Last_Map";
                case 10:
                    return "Last_Map";

            }
        }
        else {
            switch (whatMapAreWeShowing) {
                case 0:
                    return "First_Map";
                case 1:
                    return "Map0_To_Map1";
                case 2:
                    return "Map1_To_Map2";
                case 3:
                    return "Map2_To_Map3";
                case 4:
                    return "Map3_To_Map4";
                case 5:
                    return "Map4_To_Map5";
                case 6:
                    return "Map5_To_Map6";
                case 7:
                    return "Map6_To_Map7";
                case 8:
                    return "Map7_To_Map8";
                case 9:
                    return "Map8_To_Map9";
                case 10:
                    return "Map9_To_Map10";
                case 11:
                    return "Map10_To_Map11";
                case 12:
                    return "Map11_To_Map12";
                case 13:
                    return "Map12_To_Map13";
                case 14:
                    return "Map13_To_Map14";
                case 15:
                    return "Map14_To_Map15";
               
            }

        }
        return "hi";
    }
    /// <summary>
    /// Called from other code, presumably when a map transition ends, to bring back the map screen
    /// and its swipe and button input.
    /// </summary>
    public static void setShowingNextOrPreviousButton(bool showThem) {
        ShowNextAndPreviousButtons = showThem;
    }
    #endregion
    /// <summary>
    /// Lets other code read the screen name that this component will show after its next Update.
    /// </summary>
    public static string whatGUIAreWeShowing() {
        return WhatAmIShowing;
    }
    #region HapticFeedback
    /// <summary>
    /// Every button press here plays the same haptic pulse. VibrationManager receives the user's
    /// vibration setting through setVibrations in SetThePlayerPrefs.
    /// </summary>
    private void PlayHapticFeedBack() {
        VibrationManager.playVibration(VibrationType.HapticFeedback);
    }
    #endregion
}
