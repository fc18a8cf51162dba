/*
 * Runs the startup sequence. Until the player opts out, it first shows a specs warning with three
 * graphics toggles stored in PlayerPrefs. It then shows a full-screen splash image and loads
 * "Menu" through TheLoadingScreen. Start chooses between the options screen and startSplash. OnGUI
 * draws whichever stage is active and, when Ok is pressed, saves the prefs and calls startSplash.
 * Update watches the splash deadline and input. The flags drawTheSplashScreen, showGUI and
 * splashActivated are shared by these three callbacks and decide which stage runs.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour 
{
	public Texture2D TheSplashImage;
	public string SceneToStartNext;
	private float startTime;
	public float SplashScreenTime = 5f;
	public GameObject TheLoadingScreenPrefab;
	private bool drawTheSplashScreen = false;
	private bool splashActivated = false;
	private bool showGUI = false;
	private float timeDelay = 0.0f;
	/// <summary>
	/// These are cached once in Start, so the options layout keeps the launch-time resolution while
	/// the splash uses the live Screen size.
	/// </summary>
	int screenWidth, screenHeight;
	public GUISkin ourSkin;

	public bool dontShowOptionsAgain = false;

	private int showTheFPS;
	private bool showTheFPSConvertIntToBool;

	private int showTheTerrain;
	private bool showTheTerrainConvertIntToBool;
	private int showHighDetail;
	private bool highDetailConvertedIntToBool;

	void Start () 
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		//check to see if the loading screen prefab already exists
		if(GameObject.Find(TheLoadingScreenPrefab.name) != null || GameObject.Find(TheLoadingScreenPrefab.name + "(Clone)") != null)
		{
			//nothing because it already exists
		}
		else
		{
			//spawn the loading screen because it doesn't exist
			Object.Instantiate(TheLoadingScreenPrefab);
		}
		// The default of 1 means the options screen appears until savePlayerPrefs has stored 0.
		if(PlayerPrefs.GetInt("DontShowOptions", 1) == 0)
				{
					startSplash();
				}
		else
		{
			initalizePlayerPrefs();
			showGUI = true;
		}
	}

	void startSplash()
	{
			drawTheSplashScreen = true;
			// This is an absolute deadline: started at Time.time 2 with the default 5, the splash
			// ends at 7.
			startTime = Time.time + SplashScreenTime;
			MapUnlockManager.unlockThisMap(MapUnlockManager.getTheMapName(0));
			splashActivated = true;
	}
	
	void Update () 
	{
		if(splashActivated)
		{
			float timer = Time.time;
			if(startTime < timer)
			{
				splashActivated = false;
				timer = 0.0f;
				drawTheSplashScreen = false;
				TheLoadingScreen.Load("Menu");
			}
			else if(Input.touchCount > (0) && timer > timeDelay || Input.GetMouseButtonUp(0) && timer > timeDelay)
			{
				splashActivated = false;
				timeDelay = Time.time+500;
				drawTheSplashScreen = false;
				TheLoadingScreen.Load("Menu");
			}
		}
	}
	void OnGUI()
	{
		if(drawTheSplashScreen)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), TheSplashImage);
		}
		else if(showGUI)
		{
			GUI.skin = ourSkin;
			GUI.Box(new Rect(0, 0,screenWidth, screenHeight),"\nWarning");
			// The width is w/2+w/3+w/10 with integer division, e.g. a width of 1200 gives
			// 600+400+120=1120.
			GUI.Label(new Rect(screenWidth/20, screenHeight/8, ((screenWidth/2)+(screenWidth/3)+(screenWidth/10)), ((screenHeight/2)+(screenHeight/3))), 
			"    These are the minimum specifications required for this game. If you don't meet or exceed ANY of the specs listed below you WILL encounter bugs and not have the best gameplay. We recommend turning off high detail, turning off the terrain, and turning off the FPS to help reduce lag.\n\n       Minimum specs:\n         -1.2GHz Dual-Core processor\n         -1GB of RAM\n         -2012 or newer model device");
			int tempWidth = (screenWidth/2)+(screenWidth/8);
			int tempHeight = (screenHeight/2)-(screenHeight/15);
			int tempAddHeight = tempHeight + (screenHeight/10);
			int tempHeight2 = tempAddHeight + (screenHeight/10);
			// Each toggle is w/10 wide and h/14 tall, since w/2-(w/2-w/10) reduces to w/10, e.g.
			// 1000 gives 500-400=100.
			highDetailConvertedIntToBool = GUI.Toggle(new Rect(tempWidth, tempHeight, ((screenWidth/2)-((screenWidth/2)-(screenWidth/10))), (screenHeight/2)-((screenHeight/2)-(screenHeight/14))), highDetailConvertedIntToBool, "High detail");
			showTheFPSConvertIntToBool = GUI.Toggle(new Rect(tempWidth, tempAddHeight, ((screenWidth/2)-((screenWidth/2)-(screenWidth/10))), (screenHeight/2)-((screenHeight/2)-(screenHeight/14))), showTheFPSConvertIntToBool, "Show your FPS");
			showTheTerrainConvertIntToBool = GUI.Toggle(new Rect(tempWidth, tempHeight2, ((screenWidth/2)-((screenWidth/2)-(screenWidth/10))), (screenHeight/2)-((screenHeight/2)-(screenHeight/14))), showTheTerrainConvertIntToBool, "Show the terrain");
			dontShowOptionsAgain = GUI.Toggle(new Rect(screenWidth/20, 
			                                           (screenHeight/2)+(screenHeight/4), 
			                                           ((screenWidth/2)-((screenWidth/2)-(screenWidth/10))), 
			                                           (screenHeight/2)-((screenHeight/2)-(screenHeight/14))), dontShowOptionsAgain, "Don't show this again");
			// The button is centred by offsetting half of its w/7 width from the screen middle.
			if(GUI.Button(new Rect((screenWidth/2)-((screenWidth/7)/2),(screenHeight/2)+(screenHeight/4)+(screenHeight/11),screenWidth/7, screenHeight/7), "Ok"))
			{
				savePlayerPrefs();
			   // This stops a touch still held from pressing Ok from skipping the splash straight
			   // away.
			   timeDelay = Time.time+0.5f;
			   showGUI = false;
				//do the same thing as the bottom of the start
				startSplash();
			}
		}
	}

	/// <summary>
	/// Each stored flag is read with a default of 1; only an exact 1 becomes true, and any other
	/// stored value becomes false.
	/// </summary>
	void initalizePlayerPrefs()
	{
		showTheFPS = PlayerPrefs.GetInt("showFPS", 1);
		if(showTheFPS == 1)
		{
			showTheFPSConvertIntToBool = true;
		}
		else
		{
			showTheFPSConvertIntToBool = false;
		}
		
		showTheTerrain = PlayerPrefs.GetInt("showTerrain", 1);
		if(showTheTerrain == 1)
		{
			showTheTerrainConvertIntToBool = true;
		}
		else
		{
			showTheTerrainConvertIntToBool = false;
		}
		
		showHighDetail = PlayerPrefs.GetInt("highDetailOn", 1);
		if(showHighDetail == 1)
		{
			highDetailConvertedIntToBool = true;
		}
		else
		{
			highDetailConvertedIntToBool = false;
		}
	}
	void savePlayerPrefs()
	{
		if(highDetailConvertedIntToBool)
		{
			PlayerPrefs.SetInt("highDetailOn", 1);
		}
		else
		{
			PlayerPrefs.SetInt("highDetailOn", 0);
		}
		
		if(showTheFPSConvertIntToBool)
		{
			PlayerPrefs.SetInt("showFPS", 1);
		}
		else
		{
			PlayerPrefs.SetInt("showFPS", 0);
		}
		
		if(showTheTerrainConvertIntToBool)
		{
			PlayerPrefs.SetInt("showTerrain", 1);
		}
		else
		{
			PlayerPrefs.SetInt("showTerrain", 0);
		}
		
		// Only a checked box writes 0; leaving it unchecked never writes the key back to 1.
		if(dontShowOptionsAgain)
		{
			PlayerPrefs.SetInt("DontShowOptions", 0);
		}
	}

}
