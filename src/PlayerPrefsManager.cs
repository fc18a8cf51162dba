/*
 * Reads the audio preferences from PlayerPrefs with fixed defaults: effects volume 1, music volume
 * 0.5, and 0 for both play flags when they were never set.
 */
using UnityEngine;

public class PlayerPrefsManager : MonoBehaviour 
{
	public static float getSoundEffectsVolume()
	{
		return PlayerPrefs.GetFloat("currentSoundEffectsVolume", 1f);
	}

	/// <summary>
	/// Returns the stored int flag unconverted, so callers must do their own comparison.
	/// </summary>
	public static int doWePlaySoundEffect()
	{
		return PlayerPrefs.GetInt("doIPlaySoundEffects", 0);
	}

	public static float getMusicVolume()
	{
		return PlayerPrefs.GetFloat("currentMusicVolume", 0.5f);
	}

	public static int doWePlayMusic()
	{
		return PlayerPrefs.GetInt("doIPlayMusic", 0);
	}

}
