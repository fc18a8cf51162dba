/*
 * A persistent component on the audio prefab that keeps the audio settings in static fields, so
 * the options screen can set them before or after it exists, and applies the music volume and
 * mute to its AudioSource. The booleans passed in are the Mute toggles' states.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	static AudioManager instance;

	private static bool soundEffectsMuted = false;
	private static float soundEffectsVolume = 1f;
	private static float musicVolume = 0.5f;
	private static bool musicMuted = false;

	void Awake()
	{
		if (instance)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this);
		applyMusic();
	}

	public static void PlaySoundEffects(bool muted)
	{
		soundEffectsMuted = muted;
	}

	public static void SetSFXVolume(float volume)
	{
		soundEffectsVolume = volume;
	}

	public static void SetMusicVolume(float volume)
	{
		musicVolume = volume;
		applyMusic();
	}

	public static void PlayingMusic(bool muted)
	{
		musicMuted = muted;
		applyMusic();
	}

	static void applyMusic()
	{
		if (!instance)
		{
			return;
		}
		instance.GetComponent<AudioSource>().volume = musicVolume;
		instance.GetComponent<AudioSource>().mute = musicMuted;
	}
}
