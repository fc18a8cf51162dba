/*
 * Holds an Android game on its main expansion (OBB) file before the next scene loads. OnGUI works
 * as a screen state machine keyed by the guiMode string. In start it looks up the expansion path
 * and main OBB, loads the scene if the file exists, and otherwise offers a download. The loadLevel
 * coroutine fetches the file with WWW, writes it into the expansion directory, and sets guiMode to
 * complete or error for the next OnGUI pass. Both share www and currentStatus.
 */
using UnityEngine;
using System.Collections;

public class gameLoader : MonoBehaviour
{
    /// <summary>
    /// Captured once in Start and used for every widget rectangle; the background uses the live
    /// Screen size instead.
    /// </summary>
    private int screenWidth;
    private int screenHeight;
	
	private string nextScene = "SplashScreen";
	/// <summary>
	/// Recognized values are start, downloading, complete and error; any other string makes OnGUI
	/// draw only the background.
	/// </summary>
	private string guiMode = "start";
	private string expPath;
    public Texture2D background;
	private string currentStatus = "Loading...";
	public string url = "http://downloads.example/games/android/towerdefense/obbs/towerDefense3dBeta/";
	private string package = "com.teltaria.towerdefense.beta"; 

	private WWW www;
	public float bundleVersion;
	 
	public GUISkin mySkin;
    public bool ignoreObb = false;
	
	void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep; //no screen timeout when game running
        // Appends the file name to url, so Start must run only once; bundleVersion 1 gives main.1.
        // followed by the package name and .obb.
        url = url + "main." + bundleVersion + "." + package + ".obb";

        screenWidth = Screen.width;
        screenHeight = Screen.height;

        // Skips every expansion check, and an unmatched guiMode keeps OnGUI from drawing any
        // screen while the scene loads.
        if (ignoreObb)
        {
            guiMode = "blahfds";
            Application.LoadLevel(nextScene);
        }
    }

	void OnGUI () 
    {	   	
		GUI.skin = mySkin;

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), background);
		
		// OnGUI can run several times per frame, so this branch queries the paths again on each
		// pass until it leaves start.
		if (guiMode == "start")
        {
			if (!GooglePlayDownloader.RunningOnAndroid())
            {
				GUI.Label(new Rect(screenWidth/100, screenHeight/70, screenWidth - screenWidth/13, screenHeight/6), "    This app is only available to android devices, how the heck are you able to see this message? Hurry monkeys fix this problem!");
                if (GUI.Button(new Rect(screenWidth / 2 - (screenWidth / 7) / 2, screenHeight / 4, screenWidth / 7, screenHeight / 7), "Continue")) Application.LoadLevel(nextScene);
			}
            else
            {
				// The null case is shown to the player as storage not being available, with no
				// button to go on.
				expPath = GooglePlayDownloader.GetExpansionFilePath();
			
				if (expPath == null)
                {
					GUI.Label(new Rect(screenWidth/4/2, screenHeight/20, screenWidth - screenWidth/4, screenHeight/2), "    Weird, your storage device isn't available so the monkeys within this app can't download the additional content, so you can't play. Hmm. Try uninstalling then reinstalling this app/reboot your phone/email support@studio.example");
				}
                else
                {
					string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
					// A null main path is treated as the expansion file being absent, which leads
					// to the download offer.
					if (mainPath == null)
                    {
						GUI.Label(new Rect(screenWidth/4/2, screenHeight/13, screenWidth/2 + screenWidth/4, screenHeight/2), "    Unfortunately this game is missing a bunch of little magic robots, so we'll need to have our specially trainned monkeys within this app download those robots. This will be a lot of data so it's recommanded to use a WIFI connection.");
					
						if (GUI.Button(new Rect(screenWidth/2 - ((screenWidth/3 + screenWidth/6)/2), screenHeight/2, screenWidth/3 + screenWidth/6, screenHeight/5), "Let's download those robots!"))
                        {
							// Switching to downloading on the same click keeps the button from
							// drawing again and starting a second coroutine.
							StartCoroutine(loadLevel ());
							guiMode = "downloading";
						}
					
					}
                    else
                    {
						Application.LoadLevel (nextScene);
					}
					
				}
			}
		
		}
        else if (guiMode == "downloading")
        {
			// progress runs from 0 to 1 and shows as a percentage with two decimals, so 0.4567
			// reads 45.67; before www exists it shows 0.00.
			GUI.Label(new Rect(screenWidth/30, screenHeight/30, screenWidth/2 + screenWidth/3, screenHeight/5), "Status: " + currentStatus + "\n\n" + (www != null ? www.progress*100 : 0f).ToString("F2") + "% done downloading");
			
			if (GUI.Button(new Rect(screenWidth/2 - (screenWidth/4)/2, screenHeight/2, screenWidth/4, screenHeight/4), "Quit")) Application.Quit();
		}
        else if (guiMode == "complete")
        {
			GUI.Label(new Rect(screenWidth/4/2, screenHeight/13, screenWidth/2 + screenWidth/4, screenHeight/2), "I just got the latest news from our commanding monkey, he said all robots have been sucessfully transfered to your device!\nBUT our monkeys don't know how to restart this app, so you'll have to do it. You'll need to quit and reopen this app.");
			if (GUI.Button(new Rect(screenWidth/2 - (screenWidth/4)/2, screenHeight/2, screenWidth/4, screenHeight/4), "Quit"))Application.Quit();
		}
        else if (guiMode == "error")
        {
			GUI.Label(new Rect(screenWidth/4/2, screenHeight/13, screenWidth/2 + screenWidth/4, screenHeight), "OH NO! The commanding monkey just said there was an error! This isn't good, everyone is panicking. You should double check if you have an internet connection right now. If this continues try uninstalling the app and reinstalling it, or restarting your phone.\n\nThe monkeys keep chanting " + (www.error ?? currentStatus) + ", not sure why though...");
			// Refresh restarts the coroutine, which checks the path again and downloads again if
			// the file is still missing.
			if (GUI.Button(new Rect((screenWidth/2 - (screenWidth/4))-(screenWidth/25), screenHeight - (screenHeight/4) - (screenHeight/30), screenWidth/4, screenHeight/4), "Refresh"))
            {
				StartCoroutine(loadLevel ());
				guiMode = "downloading";
			}
			if (GUI.Button(new Rect((screenWidth/2)+(screenWidth/25), screenHeight - (screenHeight/4) - (screenHeight/30), screenWidth/4, screenHeight/4), "Quit"))Application.Quit();
		}
	}
	
	protected IEnumerator loadLevel ()
    {
		string mainPath = null;
		// Looks up the path, then waits one more frame before acting on it.
		yield return mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		yield return null;
		if (mainPath == null)
        {
			currentStatus = "Downloading content...";
			// Built the same way as the name appended to url in Start, so the saved file matches
			// the downloaded one.
			string fileName = "main." + bundleVersion + "." + package + ".obb";
			www = new WWW(url);
			yield return www;
			// A download error goes straight to the error screen, and nothing is written.
			if (www.error != null)
            {
				currentStatus = "Stopped. We had an error downloading the content.";
				guiMode = "error";
			}
            else
            {
				try
				{
					currentStatus = "Checking if directory already exists";
					// Creates the expansion directory if it does not exist, so WriteAllBytes has a
					// folder to write into.
					if (!System.IO.Directory.Exists(expPath))
					{
						currentStatus = "Creating directory";
						System.IO.Directory.CreateDirectory(expPath + "/");
					}
					
					currentStatus = "Copying data to phone";
					// The whole download is held in memory as one byte array and written in a
					// single call.
					byte[] fileBytes = www.bytes;
					System.IO.File.WriteAllBytes(expPath + "/" + fileName, fileBytes);
					
					// The game does not load the scene after a download; the complete screen asks
					// the player to quit and reopen.
					guiMode = "complete";
				}
				catch (System.Exception e)
				{
					// The storage is full or can't be written: show the error screen with its reason.
					currentStatus = e.Message;
					guiMode = "error";
				}
			}
		}
        else
        {
			// The file appeared between the button press and this check, so the scene loads
			// without downloading.
			Application.LoadLevel(nextScene);
		}
	}
}
