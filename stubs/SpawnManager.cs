// Stand-in for a third-party tower-defence kit's SpawnManager (not that kit): keeps the current
// wave that a loaded game sets.
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
	public static int currentWave;

	public static void SetCurrentWave(int wave)
	{
		currentWave = wave;
	}
}
