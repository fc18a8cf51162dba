/*
 * Static helpers keep cheat and option state in Unity's PlayerPrefs, so values persist between
 * sessions and are shared by every caller. A typed code is stripped of spaces and lowercased
 * before matching, and most recognised codes set an integer flag to 1, which the matching
 * doWeKnowAbout method reads back. Flags are stored as 1 versus 2, or as "on" versus "off" for the
 * cheats switch; unset keys read as off, except that ads read as shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class CheatManager : MonoBehaviour {
	private static Dictionary<string, int> bt;


	public CheatManager() {
	}


	/// <summary>
	/// Example: " Super Small Dude " becomes "supersmalldude" and sets doWeKnowAboutMinitureMode.
	/// Code "44" is reported valid but writes nothing. A null argument throws at Replace.
	/// </summary>
	public static string didWeEnterACorrectCheat(string theEnteredCheat)
	{
		string tempChecker = theEnteredCheat;
		tempChecker = tempChecker.Replace (" ", string.Empty);
		tempChecker = tempChecker.ToLower();

		switch(tempChecker) {
		case "howisthisacheat":
			PlayerPrefs.SetInt("doWeKnowAboutAds", 1);
			return "Valid Cheat!";
		case "supersmalldude":
			PlayerPrefs.SetInt("doWeKnowAboutMinitureMode", 1);
			return "Valid Cheat!";
		case "88":
			PlayerPrefs.SetInt("doWeKnowAboutGiantMode", 1);
			return "Valid Cheat!";
		case "77":
			PlayerPrefs.SetInt("doWeKnowAboutGodMode", 1);
			return "Valid Cheat!";
		case "23":
			PlayerPrefs.SetInt("doWeKnowAboutSlowMotion", 1);
			return "Valid Cheat!";
		case "33":
			PlayerPrefs.SetInt("doWeKnowAboutSoldierFunnyDeathAnimations", 1);
			return "Valid Cheat!";
		case "44":
			return "Valid Cheat!";
		default:
			return "Invalid cheat";
		}
	}


	public static bool areCheatsOn() {
		string tempCheatString = PlayerPrefs.GetString("areCheatsOn", "off");

		// Any stored string other than exactly "on" counts as off.
		if (tempCheatString == "on") {
			return true;
		}

		return false;
	}

	public static void toggleCheats(bool trueForOnFalseForOff) {
		if (trueForOnFalseForOff) {
			PlayerPrefs.SetString("areCheatsOn", "on");
		} else {
			PlayerPrefs.SetString("areCheatsOn", "off");
		}
	}

	public static string getOurCheatsStatus() {
		return PlayerPrefs.GetString("areCheatsOn", "off");
	}




	public static bool doWeKnowAboutAds() {
		int tempAdsKnowChecker = PlayerPrefs.GetInt("doWeKnowAboutAds", 2);

		if (tempAdsKnowChecker == 1) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// The key is inverted: only 1 hides ads, so 2 or an unset key shows them.
	/// </summary>
	public static bool areAdsOn() {
		int tempAdsOnChecker = PlayerPrefs.GetInt("noAds", 2);

		if (tempAdsOnChecker == 1) {
			return false;
		}

		return true;
	}

	public static void toggleAds(bool trueForOnFalseForOff) {
		if (trueForOnFalseForOff) {
			PlayerPrefs.SetInt("noAds", 2);
		} else {
			PlayerPrefs.SetInt("noAds", 1);
		}
	}







	public static bool doWeKnowAboutMinitureMode() {
		int tempMinitureKnowChecker = PlayerPrefs.GetInt("doWeKnowAboutMinitureMode", 2);

		if (tempMinitureKnowChecker == 1) {
			return true;
		}

		return false;
	}

	public static bool isMinitureModeOn() {
		int tempMinitureOnChecker = PlayerPrefs.GetInt("minitureMode", 2);
		
		if (tempMinitureOnChecker == 1) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Off is written as 2 rather than deleting the key; isMinitureModeOn treats only 1 as on.
	/// </summary>
	public static void toggleMinitureMode(bool trueForOnFalseForOff) {
		if (trueForOnFalseForOff) {
			PlayerPrefs.SetInt("minitureMode", 1);
		} else {
			PlayerPrefs.SetInt("minitureMode", 2);
		}
	}





}
