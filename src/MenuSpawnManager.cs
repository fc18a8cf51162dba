/*
 * Runs the animated main-menu backdrop. One spawner instantiates a random ground vehicle, aircraft
 * or soldier prefab every few seconds. Static getters hand out a random route from the matching
 * path array, and they work only after Start has set the instance.
 */
using UnityEngine;

public class MenuSpawnManager : MonoBehaviour
{
	static MenuSpawnManager instance;

	public GameObject[] GroundVehicles;
	
	public PathTD[] GroundVehiclePaths;

	public GameObject[] FlyingVehicles;

	public PathTD[] FlyingVehiclePaths;
	
	public GameObject[] GroundSolders;
	
	public PathTD[] GroundSoldersPaths;

	private float spawnANewUnit;
	public float spawnBetweenMIN = 1.5f;
	public float spawnBetweenMAX = 3.5f;

	void Start()
	{
		// A second copy destroys itself, so the getters always read the first spawner's path
		// arrays.
		if (instance)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;

		// One ground vehicle appears at once, which needs GroundVehicles to be non-empty, unlike
		// the checks in Update.
		Instantiate(GroundVehicles[Random.Range(0, GroundVehicles.Length)]);

		spawnANewUnit = Time.time + Random.Range(spawnBetweenMIN, spawnBetweenMAX);
	}

	void Update()
	{
		if (Time.time > spawnANewUnit)
		{
			// Integer Range excludes its maximum, so 1, 2 and 3 are equally likely. An empty
			// category skips this turn, but the timer still resets.
			int typeOfUnit = Random.Range(1, 4);
			
			if(typeOfUnit == 1)
			{
				if(GroundVehicles.Length >= 1)
				{
					Instantiate(GroundVehicles[Random.Range(0, GroundVehicles.Length)]);
				}
			}
			else if(typeOfUnit == 2)
			{
				if(FlyingVehicles.Length >= 1)
				{
					Instantiate(FlyingVehicles[Random.Range(0, FlyingVehicles.Length)]);
				}
			}
			else if(typeOfUnit == 3)
			{
				if(GroundSolders.Length >= 1)
				{
					Instantiate(GroundSolders[Random.Range(0, GroundSolders.Length)]);
				}
			}
	
			spawnANewUnit = Time.time + Random.Range(spawnBetweenMIN, spawnBetweenMAX);
		}
	}

	#region Functions

	public static PathTD getAGroundVehiclePath()
	{
		return instance.GroundVehiclePaths[Random.Range(0, instance.GroundVehiclePaths.Length)];
	}
	
	public static PathTD getAFlyingVehiclePath()
	{
		return instance.FlyingVehiclePaths[Random.Range(0, instance.FlyingVehiclePaths.Length)];
	}
	
	public static PathTD getASolderVehiclePath()
	{
		return instance.GroundSoldersPaths[Random.Range(0, instance.GroundSoldersPaths.Length)];
	}
	
	#endregion

	#region Utility

	static bool NoInstance()
	{
		if (!instance) Debug.LogError("Loading Screen is not existing in scene.");
		return instance;
	}
	
	#endregion
}
