// Stand-in for a third-party tower-defence kit's PathTD (not that kit): a route of waypoints.
using UnityEngine;

public class PathTD : MonoBehaviour
{
	public Transform[] waypoints;

	public int getTheLength()
	{
		return waypoints.Length;
	}
}
