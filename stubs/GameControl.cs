// Stand-in for a third-party tower-defence kit's GameControl (not that kit): keeps the player's
// resource and life that a loaded game sets.
using UnityEngine;

public class GameControl : MonoBehaviour
{
	public static int resource;
	public static int playerLife;

	public static void SetResource(int value)
	{
		resource = value;
	}

	public static void SetPlayerLife(int value)
	{
		playerLife = value;
	}
}
