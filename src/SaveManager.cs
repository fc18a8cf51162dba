/*
 * Saves and restores a game in progress per map through PlayerPrefs. SaveGame stores money, wave
 * and lives, marks the map as saved, then records every object tagged "Tower" under index-numbered
 * keys. LoadSavedGame pushes the stored values into GameControl and SpawnManager, clears the saved
 * mark, and creates towers again from a caller-supplied prefab array. Tower names become type
 * strings on save, and type strings map back to prefab slots on load, so the two lookups must
 * agree.
 */
using UnityEngine;

public class SaveManager : MonoBehaviour 
{
	/// <summary>
	/// savedData must hold money at index 0, wave at index 1 and lives at index 2, so an array
	/// shorter than 3 throws before anything is written.
	/// </summary>
	public static void SaveGame(int[] savedData, string mapName)
	{		
		PlayerPrefs.SetInt(mapName + "_money", savedData[0]);
		PlayerPrefs.SetInt(mapName + "_wave", savedData[1]);
		PlayerPrefs.SetInt(mapName + "_life", savedData[2]);
		//the map has been saved so this is now equal to 1
		PlayerPrefs.SetInt(mapName + "_saveStatus", 1);
		
		saveTowerPosition(mapName);
		
		PlayerPrefs.Save();
	}
	
	public static void LoadSavedGame(string mapName, GameObject[] ourTowersPassed)
	{
		// A map that was never saved loads 0 for money, wave and lives.
		GameControl.SetResource(PlayerPrefs.GetInt(mapName + "_money", 0));
		SpawnManager.SetCurrentWave(PlayerPrefs.GetInt(mapName + "_wave", 0));
		GameControl.SetPlayerLife(PlayerPrefs.GetInt(mapName + "_life", 0));	
		//the game map has been loaded up, so we need to reset it to 0 so we can
		//essentially make it fresh so we can keep saving progress as we go
		SetTheSaveStatus(mapName, 0);

		// ourTowersPassed must hold at least five prefabs in the order emp, BeamGun, Cannon,
		// MachineGun, MissileLauncher, which getTowerPrefab indexes directly.
		loadSavedTowerPositions(mapName, ourTowersPassed);
	}

	//the map has been either saved or not
	//this is technically a boolean, but I needed something that works
	//with an int as I can't really save a boolean as well
	public static int GetTheSaveStatus(string mapName)
	{
		return PlayerPrefs.GetInt(mapName + "_saveStatus", 0);
	}

	//sets the value so that it is either saved or not 0 or 1 respectively
	public static void SetTheSaveStatus(string mapName, int statusValue)
	{
		PlayerPrefs.SetInt(mapName + "_saveStatus", statusValue);
	}
	
	public static int getBestWaveProgress(string mapName)
	{
		return	PlayerPrefs.GetInt(mapName+"_highestWave", 0);
	}
	
	//Sets the players best wave progress.
	public static void setBestWaveProgress(string mapName, int wave)
	{
		// Overwrites the stored value unconditionally, unlike setCurrentHighScore, so a lower wave
		// replaces a higher one.
		PlayerPrefs.SetInt(mapName+"_highestWave", wave);
	}

	public static void saveTowerPosition(string mapName)
	{
		GameObject[] tempTowers = GameObject.FindGameObjectsWithTag("Tower");
		// Each tower's index i, in the order FindGameObjectsWithTag returns them, ties its
		// position, type and level keys together; the count written afterwards includes unbuilt
		// towers, so a load walks their indexes too.
		for(int i = 0; i < tempTowers.Length; ++i)
		{
			string thisTowerType = getTowerType(tempTowers[i].name);

			PlayerPrefs.SetFloat(mapName+"_X_towerNumber_" + i, tempTowers[i].transform.position.x);
			PlayerPrefs.SetFloat(mapName+"_Y_towerNumber_" + i, tempTowers[i].transform.position.y);
			PlayerPrefs.SetFloat(mapName+"_Z_towerNumber_" + i, tempTowers[i].transform.position.z);			
			//if it has been built, then we want to save its upgrade.  If its not built
			//then its current level will be 0, so it makes it hard ot go back to the old position
			//since the PrefabID will be different depending on the level
			if(tempTowers[i].GetComponent<UnitTower>().IsBuilt())
			{
				PlayerPrefs.SetString(mapName+"_TowerTypeForIndex_" + i, thisTowerType);
				// This key uses hyphens rather than underscores, and loadSavedTowerPositions must
				// build the same string to read it.
				PlayerPrefs.SetInt(mapName+"-TowersCurrentUpgradeLevel-" + i, tempTowers[i].GetComponent<UnitTower>().GetLevel());				
			}					
			else
			{
				// An earlier save may have left a built tower's type at this index: the loader skips "Error".
				PlayerPrefs.SetString(mapName+"_TowerTypeForIndex_" + i, "Error");
			}
		}
		PlayerPrefs.SetInt(mapName+"_totalAmountOfTowersSaved", tempTowers.Length);					
	}

	public static void loadSavedTowerPositions(string mapName, GameObject[] ourTowersPassed)
	{
		int totalNumberOfTowersSaved = PlayerPrefs.GetInt(mapName+"_totalAmountOfTowersSaved", 0);
		
		for(int i = 0; i < totalNumberOfTowersSaved; ++i)
		{
			//This is the tower type that we are loading
			//We need to find it using the tower type saved
			GameObject thisTower = getTowerPrefab(ourTowersPassed, PlayerPrefs.GetString(mapName+"_TowerTypeForIndex_" + i, "Error"));
			if(thisTower == null)
			{
				continue;
			}

			Vector3 myPos;
			myPos = new Vector3();
			myPos.x = PlayerPrefs.GetFloat(mapName+"_X_towerNumber_" + i, 0);
			myPos.y = PlayerPrefs.GetFloat(mapName+"_Y_towerNumber_" + i, 0);
			myPos.z = PlayerPrefs.GetFloat(mapName+"_Z_towerNumber_" + i, 0);
			
			GameObject TempObject = Instantiate(thisTower, myPos, Quaternion.Euler(0,0,0)) as GameObject;		
			// The stored level is reduced by one before SetLevel: a saved level of 3 passes 2, and
			// a missing level key reads as 0 and passes -1.
			TempObject.GetComponent<UnitTower>().SetLevel(PlayerPrefs.GetInt(mapName+"-TowersCurrentUpgradeLevel-" + i) -1);			
		}
	}
	
	/// <summary>
	/// Tests substrings in a fixed order and returns the first match, so a name containing both
	/// "AOE_EMP" and "_Cannon" is typed "emp"; a name matching none gives "Error", and loading
	/// skips that type.
	/// </summary>
	private static string getTowerType(string namePassed)
	{			
		if(namePassed.Contains("AOE_EMP"))
		{
			return "emp";
		}
		else if(namePassed.Contains("_Beam_Gun"))
		{
			return "BeamGun";	
		}
		else if(namePassed.Contains("_Cannon"))
		{
			return "Cannon";	
		}
		else if(namePassed.Contains("_Machine_Gun"))
		{
			return "MachineGun";	
		}
		else if(namePassed.Contains("_Missile_Launcher"))
		{
			return "MissileLauncher";	
		}

		return "Error";
	}

	/// <summary>
	/// Types map to array slots 0 to 4; "Error" or any other string gives null, and the loader
	/// skips the tower.
	/// </summary>
	private static GameObject getTowerPrefab(GameObject[] ourTowersPassed , string towerType )
	{			
		if(towerType == "emp")
		{
			return ourTowersPassed[0];
		}
		else if(towerType == "BeamGun")
		{
			return ourTowersPassed[1];
		}
		else if(towerType == "Cannon")
		{
			return ourTowersPassed[2];
		}
		else if(towerType == "MachineGun")
		{
			return ourTowersPassed[3];
		}
		else if(towerType == "MissileLauncher")
		{
			return ourTowersPassed[4];
		}

		return null;
	}
}
