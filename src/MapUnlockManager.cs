/*
 * Holds fixed per-map data for map indexes 0 to 10 (an internal name, a display name, a wave
 * count, a difficulty label, a coin cost and a wave threshold) and serves it through index-based
 * switch lookups. didWeUnlockMap works from a map name instead, and gets each index's name through
 * getTheMapName to choose which wave threshold applies. Unlock flags and high scores live in
 * PlayerPrefs under keys made from the internal map name plus a suffix. Every method is static and
 * reads only static fields and PlayerPrefs, so nothing depends on an instance or on call order.
 */
using UnityEngine;

public class MapUnlockManager : MonoBehaviour 
{
	//UPDATE FOR EACH MAP
	private static int waveUnlockMap0 = 0;
	private static int coinUnlockMap0 = 0;
	/// <summary>
	/// nameMap0 is the one name that isThisMapUnlocked treats as unlocked with no stored flag, so
	/// changing it moves that status to whatever name it becomes.
	/// </summary>
	private static string nameMap0 = "Map0_Tutorial";
	private static string displayNameMap0 = "Tutorial";
	private static int totalWavesMap0 = 28;
	private static string difficultyMap0 = "Easy";

 	//UPDATE FOR EACH MAP
	private static int waveUnlockMap1 = 13;
	private static int coinUnlockMap1 = 10;
	/// <summary>
	/// Internal names prefix every PlayerPrefs key for their map, so renaming one leaves values
	/// saved under the old name unread.
	/// </summary>
	private static string nameMap1 = "Map1_irac";
	private static int totalWavesMap1 = 47;
	/// <summary>
	/// The leading space is part of the value and is returned as is by getTheMapDisplayName.
	/// </summary>
	private static string displayNameMap1 = " Irac";
	private static string difficultyMap1 = "Easy";

 	//UPDATE FOR EACH MAP
	private static int waveUnlockMap2 = 2;
	private static int coinUnlockMap2 = 10;
	private static string nameMap2 = "Map2_Jungle";
	private static int totalWavesMap2 = 50;
	private static string displayNameMap2 = "United States";
	private static string difficultyMap2 = "Super freaking hard!";

	//map 3
	private static int waveUnlockMap3 = 55;
	private static int coinUnlockMap3 = 55;
	private static string nameMap3 = "blah";
	private static int totalWavesMap3 = 55;
	private static string displayNameMap3 = "blah";
	private static string difficultyMap3 = "blah";

	//map 4
	private static int waveUnlockMap4 = 55;
	private static int coinUnlockMap4 = 55;
	private static string nameMap4 = "blah";
	private static int totalWavesMap4 = 55;
	private static string displayNameMap4 = "blah";
	private static string difficultyMap4 = "blah";

	//map 5
	private static int waveUnlockMap5 = 55;
	private static int coinUnlockMap5 = 55;
	private static string nameMap5 = "blah";
	private static int totalWavesMap5 = 55;
	private static string displayNameMap5 = "blah";
	private static string difficultyMap5 = "blah";

	//map 6
	private static int waveUnlockMap6 = 55;
	private static int coinUnlockMap6 = 55;
	private static string nameMap6 = "blah";
	private static int totalWavesMap6 = 55;
	private static string displayNameMap6 = "blah";
	private static string difficultyMap6 = "blah";

	//map 7
	private static int waveUnlockMap7 = 55;
	private static int coinUnlockMap7 = 55;
	private static string nameMap7 = "blah";
	private static int totalWavesMap7 = 55;
	private static string displayNameMap7 = "blah";
	private static string difficultyMap7 = "blah";

	//map 8
	private static int waveUnlockMap8 = 55;
	private static int coinUnlockMap8 = 55;
	private static string nameMap8 = "blah";
	private static int totalWavesMap8 = 55;
	private static string displayNameMap8 = "blah";
	private static string difficultyMap8 = "blah";

	//map 9
	private static int waveUnlockMap9 = 55;
	private static int coinUnlockMap9 = 55;
	private static string nameMap9 = "blah";
	private static int totalWavesMap9 = 55;
	private static string displayNameMap9 = "blah";
	private static string difficultyMap9 = "blah";

	//map 10
	private static int waveUnlockMap10 = 55;
	private static int coinUnlockMap10 = 55;
	private static string nameMap10 = "blah";
	private static int totalWavesMap10 = 55;
	private static string displayNameMap10 = "blah";
	private static string difficultyMap10 = "blah";

	/// <summary>
	/// Compares the name with each index from 1 to 10 in turn and tests only the first index whose
	/// name matches. For example, "Map1_irac" with wave 13 gives true and with wave 12 gives false.
	/// Index 0 is never compared, so "Map0_Tutorial" falls through to false, as does any name that
	/// matches no index.
	/// </summary>
	public static bool didWeUnlockMap(string whatMap, int whatWaveWeGotTo)
	{
		if(whatMap == getTheMapName(1))
		{
			if(whatWaveWeGotTo >= waveUnlockMap1)
			{
				return true;
			}			
		}
		else if(whatMap == getTheMapName(2))
		{
			if(whatWaveWeGotTo >= waveUnlockMap2)
			{
				return true;
			}			
		}
		else if(whatMap == getTheMapName(3))
		{
			// Maps 3 to 10 all have the name "blah", so any of them reaching this chain is judged
			// by map 3's threshold, because the first matching branch wins.
			if(whatWaveWeGotTo >= waveUnlockMap3)
			{
				return true;
			}	
		}

		else if(whatMap == getTheMapName(4))
		{
			if(whatWaveWeGotTo >= waveUnlockMap4)
			{
				return true;
			}	
		}

		else if(whatMap == getTheMapName(5))
		{
			if(whatWaveWeGotTo >= waveUnlockMap5)
			{
				return true;
			}	
		}

		else if(whatMap == getTheMapName(6))
		{
			if(whatWaveWeGotTo >= waveUnlockMap6)
			{
				return true;
			}	
		}

		else if(whatMap == getTheMapName(7))
		{
			if(whatWaveWeGotTo >= waveUnlockMap7)
			{
				return true;
			}	
		}

		else if(whatMap == getTheMapName(8))
		{
			if(whatWaveWeGotTo >= waveUnlockMap8)
			{
				return true;
			}	
		}

		else if(whatMap == getTheMapName(9))
		{
			if(whatWaveWeGotTo >= waveUnlockMap9)
			{
				return true;
			}	
		}

		else if(whatMap == getTheMapName(10))
		{
			if(whatWaveWeGotTo >= waveUnlockMap10)
			{
				return true;
			}	
		}

		return false;
	}

	/// <summary>
	/// Returns the coin cost for indexes 0 to 10, for example 10 for index 1, and 123456789 for any
	/// other index, including negative ones.
	/// </summary>
	public static int coinUnlockAmount(int whatMap)
	{
		switch(whatMap)
		{
			case 0:
				return coinUnlockMap0;
				break;
			case 1:
				return coinUnlockMap1;
				break;
			case 2:
				return coinUnlockMap2;
				break;
			case 3:
				return coinUnlockMap3;
				break;
			case 4:
				return coinUnlockMap4;
				break;
			case 5:
				return coinUnlockMap5;
				break;
			case 6:
				return coinUnlockMap6;
				break;
			case 7:
				return coinUnlockMap7;
				break;
			case 8:
				return coinUnlockMap8;
				break;
			case 9:
				return coinUnlockMap9;
				break;
			case 10:
				return coinUnlockMap10;
				break;
			default:
				return 123456789;
				break;					
		}	
	}

	/// <summary>
	/// Gives by index the same thresholds that didWeUnlockMap applies by name, for example 2 for
	/// index 2, and 123456789 outside 0 to 10.
	/// </summary>
	public static int waveUnlockAmount(int whatMap)
	{
		switch(whatMap)
		{
			case 0:
				return waveUnlockMap0;
				break;
			case 1:
				return waveUnlockMap1;
				break;
			case 2:
				return waveUnlockMap2;
				break;
			case 3:
				return waveUnlockMap3;
				break;
			case 4:
				return waveUnlockMap4;
				break;
			case 5:
				return waveUnlockMap5;
				break;
			case 6:
				return waveUnlockMap6;
				break;
			case 7:
				return waveUnlockMap7;
				break;
			case 8:
				return waveUnlockMap8;
				break;
			case 9:
				return waveUnlockMap9;
				break;
			case 10:
				return waveUnlockMap10;
				break;
			default:
				return 123456789;
				break;					
		}	
	}	
	
	/// <summary>
	/// Maps an index to the internal name used for PlayerPrefs keys and for didWeUnlockMap's
	/// comparisons; an index outside 0 to 10 yields "Error".
	/// </summary>
	public static string getTheMapName(int whatMap)
	{
		switch(whatMap)
		{
		case 0:
			return nameMap0;
			break;
		case 1:
			return nameMap1;
			break;
		case 2:
			return nameMap2;
			break;	
		case 3:
			return nameMap3;
			break;
		case 4:
			return nameMap4;
			break;
		case 5:
			return nameMap5;
			break;	
		case 6:
			return nameMap6;
			break;	
		case 7:
			return nameMap7;
			break;
		case 8:
			return nameMap8;
			break;
		case 9:
			return nameMap9;
			break;
		case 10:
			return nameMap10;
			break;	
		default:
			return "Error";
		}	
		
	}

	/// <summary>
	/// Text meant for showing to the player; it is never used in keys or comparisons, and an index
	/// outside 0 to 10 yields "Error".
	/// </summary>
	public static string getTheMapDisplayName(int whatMap)
	{
		switch(whatMap)
		{
			case 0:
				return displayNameMap0;
				break;
			case 1:
				return displayNameMap1;
				break;
			case 2:
				return displayNameMap2;
				break;
			case 3:
				return displayNameMap3;
				break;
			case 4:
				return displayNameMap4;
				break;
			case 5:
				return displayNameMap5;
				break;
			case 6:
				return displayNameMap6;
				break;
			case 7:
				return displayNameMap7;
				break;
			case 8:
				return displayNameMap8;
				break;
			case 9:
				return displayNameMap9;
				break;
			case 10:
				return displayNameMap10;
				break;
			default:
				return "Error";
				break;					
		}	
		
	}
	
	/// <summary>
	/// Wave count per index, for example 28 for index 0, and 123456789 outside 0 to 10.
	/// </summary>
	public static int getTheTotalWaves(int whatMap)
	{
		switch(whatMap)
		{
		case 0:
			return totalWavesMap0;
			break;
		case 1:
			return totalWavesMap1;
			break;
		case 2:
			return totalWavesMap2;
			break;
		case 3:
			return totalWavesMap3;
			break;
		case 4:
			return totalWavesMap4;
			break;
		case 5:
			return totalWavesMap5;
			break;
		case 6:
			return totalWavesMap6;
			break;
		case 7:
			return totalWavesMap7;
			break;
		case 8:
			return totalWavesMap8;
			break;
		case 9:
			return totalWavesMap9;
			break;
		case 10:
			return totalWavesMap10;
			break;
		default:
			return 123456789;
			break;					
		}	
	}

	/// <summary>
	/// Difficulty label per index, and "Error" outside 0 to 10.
	/// </summary>
	public static string getTheDifficulty(int whatMap)
	{
		switch(whatMap)
		{
		case 0:
			return difficultyMap0;
			break;
		case 1:
			return difficultyMap1;
			break;
		case 2:
			return difficultyMap2;
			break;
		case 3:
			return difficultyMap3;
			break;
		case 4:
			return difficultyMap4;
			break;
		case 5:
			return difficultyMap5;
			break;
		case 6:
			return difficultyMap6;
			break;
		case 7:
			return difficultyMap7;
			break;
		case 8:
			return difficultyMap8;
			break;
		case 9:
			return difficultyMap9;
			break;
		case 10:
			return difficultyMap10;
			break;
		default:
			return "Error";
			break;					
		}	
	}
	
	/// <summary>
	/// Map 0 short-circuits to true; any other name needs a stored value of exactly 1 under its
	/// "_IsItUnlocked" key, and a missing key reads as 0, which means locked.
	/// </summary>
	public static bool isThisMapUnlocked(string mapName)
	{
		//this map will always be unlocked
		if(mapName == nameMap0)
		{
			return true;
		}
		//it will be unlocked in the PlayerPrefs then
		else if(PlayerPrefs.GetInt(mapName+"_IsItUnlocked",0) == 1)
		{
			return true;
		}
		return false;
	}

	public static void unlockThisMap(string mapName)
	{
		// Writes the same key format that isThisMapUnlocked reads; calling it again just rewrites
		// 1.
		PlayerPrefs.SetInt(mapName+"_IsItUnlocked", 1);
	}

	public static int getCurrentHightScore(string mapName)
	{
		// A map with no recorded score reads as 0.
		return PlayerPrefs.GetInt(mapName+"_MapHighScore", 0);
	}
	
	/// <summary>
	/// Stores only a strictly higher score: with 40 stored, submitting 40 writes nothing and
	/// submitting 41 stores 41.
	/// </summary>
	public static void setCurrentHighScore(string mapName, int submittedScore)
	{
		if(submittedScore > getCurrentHightScore(mapName))
		{
			PlayerPrefs.SetInt(mapName+"_MapHighScore", submittedScore);
		}
	}

	
}
