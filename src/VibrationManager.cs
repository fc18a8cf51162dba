/*
 * A persistent component that copies its inspector switch into the master flag on start, while
 * setVibrations sets the Options flag, then lets any code play one of three built-in TouchSense
 * effects through a static call while both flags are true.
 */
using UnityEngine;

public class VibrationManager : MonoBehaviour
{
	public bool playVibrations;

	public static int aHapticFeedback = 24;
	public static int aSmallExplosion = 77;
	public static int aLargeExplosion = 76;

	private static bool playVibrationsMaster = false;
	/// <summary>
	/// setVibrations changes only this flag, so a false inspector switch captured at start still
	/// blocks every effect.
	/// </summary>
	private static bool playVibs = false;

	// Use this for initialization
	void Start ()
	{
		playVibrationsMaster = playVibrations;
		DontDestroyOnLoad(this);
	}

	void Awake ()
	{
		
	}

	public static void playVibration(VibrationType itsAVibration)
	
	{
		if (playVibrationsMaster && playVibs) {
			switch (itsAVibration) {
			case VibrationType.HapticFeedback:
				TouchSense.instance.playBuiltinEffect (aHapticFeedback);
				break;
			case VibrationType.SmallExplosion:
				TouchSense.instance.playBuiltinEffect (aSmallExplosion);
				break;
			case VibrationType.LargeExplosion:
				TouchSense.instance.playBuiltinEffect (aLargeExplosion);
				break;
			}
		}
	}

	public static void setVibrations (bool whatAmIChangingItTo)
	{
		if (whatAmIChangingItTo) {
			playVibs = true;
		} else {
			playVibs = false;
		}
	}
		
}
