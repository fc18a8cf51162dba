// Stand-in for a third-party tower-defence kit's in-game UI (not that kit): the pause flag and
// whether the tutorial is playing.
using UnityEngine;

public class UI : MonoBehaviour
{
	public static bool paused;
	public bool playingTutorial;
}
