using System.Collections.Generic;

using UnityEngine;

public class EnimyMoveScript : MonoBehaviour {
	private int howManyStatesAreThere = 10;
	private int currentState;
	public int howManyCollidesTillDead = 1;
	public float changeStateEveryBlankSeconds;
	public float changeStateRandomizerMaxValue;
	public float timeTillAutoExplode;
	private int howManyCollidersHaveWeDone;
	private float shouldWeExplode;
	private float changeTheStateNow;
	public GameObject ExplosionPrefab;
	public bool vehicleUnit = false;
	public bool flyingUnit = false;
	public int flyingOffset = 3;
	public bool showDebugLogs = false;
	public bool showGizmo = true;
	public float moveSpeed = 5f;
	public float rotationSpeed = 10f;
	public float frameIncreaser = 0.01f;
	public float BoundriesMinX = -10f;
	public float BoundriesMaxX = 10f;
	public float BoundriesMinZ = -10f;
	public float BoundriesMaxZ = 10f;
	private Vector3 spawnLocationPosition;
	private Quaternion spawnLocationRotation;
	private bool rotateLeftForward = false;
	private bool rotateRightForward = false;
	private bool rotateRightBackwards = false;
	private bool rotateLeftBackwards = false;
	private bool rotateForwardThenLeftThenforwardThenLeftThenForward = false;
	private bool rotateForwardThenRightThenforwardThenRightThenForward = false;
	private bool resettingLeft = true;
	private float resumeMotion;
	private bool resetPosition;
	private float randomizer;
	
	// Helps gently adjust position and rotation
	// Used when spinning, collide and position adjustments
	private float frameIncreaserDefault = 0.01f;
	
	// Make a delay between specific states before calling later code
	private float multiFunctionStartTime;
	private bool haveWeDoneOurOneShotYet = false;
	private bool haveWeDoneOurOneShotYet2 = false;
	private float timeTillNextMultiFunction2IsActivated = 2f;
	private float timeTillNextMultiFunction3IsActivated = 2f;

	private float doFunction1ForThisLong = 1.5f;
	private bool delaytimerDone = false;
	public bool usePathInsteadOfFreeWalk = false;

	void Start () {
		// Get a snapshot of the spawn location for inactive / boundry
		// collided units to return to.
		spawnLocationPosition = transform.position;
		spawnLocationRotation = transform.rotation;
		
		// HOTFIX:
		// Ground unit is not touching the ground
		spawnLocationPosition.y += 0.45f;
		
		// If auto kill is too quick, default
		if (timeTillAutoExplode < 5f) {
			timeTillAutoExplode = 20f;
		}
		
		// Time to delete this agent
		shouldWeExplode = Time.time + timeTillAutoExplode;
		// Block start
		if (usePathInsteadOfFreeWalk) {
			if (vehicleUnit) {
				defaultPath = MenuSpawnManager.getAGroundVehiclePath();
			}
			else if (flyingUnit) {
				defaultPath = MenuSpawnManager.getAFlyingVehiclePath();
			}
			else {
				defaultPath = MenuSpawnManager.getASolderVehiclePath();
			}
			
			foreach (Transform child in defaultPath.waypoints) {
				wp.Add(child.position);
			}
			
			// Random start on path
			int spawnPoint = Random.Range(0,defaultPath.getTheLength());
			transform.position = defaultPath.waypoints[spawnPoint].position;
			transform.rotation = defaultPath.waypoints[spawnPoint].rotation;
			wpCounter = spawnPoint;
			showGizmo = false;
			
			if (flyingUnit) {
				transform.position = transform.position + new Vector3(0f, flyingOffset, 0f);
			}
		}
		// Block end
	}
	
	// Primary update method
	void Update() {
		// Block start
		if (usePathInsteadOfFreeWalk) {
			MoveWPMode();
		}
		else {
		// This section checks currentl state of agent and moves and states as instructed
		if (rotateLeftForward && !resetPosition) {
			rigidbody.AddRelativeForce (Vector3.left * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
			transform.Rotate(new Vector3(0, -rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2) / 2  * (frameIncreaserDefault / 2 / 2 / 2));
			
			frameIncreaserDefault += frameIncreaser;
			resetPosition = false;
		}
		else if (rotateRightForward && !resetPosition) {
			rigidbody.AddRelativeForce (Vector3.right * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
			transform.Rotate(new Vector3(0, rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2 / 2 ) * (frameIncreaserDefault / 2 / 2 / 2 ));
			
			frameIncreaserDefault += frameIncreaser;
			resetPosition = false;
		}
		else if (rotateLeftBackwards && !resetPosition) {
			rigidbody.AddRelativeForce (Vector3.right * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
			transform.Rotate(new Vector3(0, -rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2) / 2 * (frameIncreaserDefault / 2 / 2 / 2) );
			
			frameIncreaserDefault += frameIncreaser;
			resetPosition = false;
		}
		else if (rotateRightBackwards && !resetPosition) {
			rigidbody.AddRelativeForce (Vector3.left * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
			transform.Rotate(new Vector3(0, rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2 / 2) * (frameIncreaserDefault / 2 / 2 / 2));
			
			frameIncreaserDefault += frameIncreaser;
			resetPosition = false;
		}
		else if (rotateForwardThenLeftThenforwardThenLeftThenForward && !resetPosition) {
			if (Time.time <= multiFunctionStartTime && delaytimerDone) {
				rigidbody.AddRelativeForce (Vector3.left * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
				transform.Rotate(new Vector3(0, -rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2) / 2 * (frameIncreaserDefault / 2 / 2 / 2));
				
				frameIncreaserDefault += frameIncreaser;
				resetPosition = false;
			}
			else if (delaytimerDone && Time.time <= multiFunctionStartTime + timeTillNextMultiFunction2IsActivated) {
				// This block is to force a hard pause in the current motion
				// It simply stops the angular momentum
				if (!haveWeDoneOurOneShotYet) {
					haveWeDoneOurOneShotYet = true;
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					timeTillNextMultiFunction3IsActivated = multiFunctionStartTime + timeTillNextMultiFunction2IsActivated + 2f;
					rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
				}
			}
			else if (delaytimerDone && Time.time <= timeTillNextMultiFunction3IsActivated) {
				// Same as above block, but this directs a new set of instructions
				// This block is after the hard finish above
				if (!haveWeDoneOurOneShotYet2) {
					haveWeDoneOurOneShotYet2 = true;
					frameIncreaserDefault = 1f;
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					changeTheStateNow += timeTillNextMultiFunction2IsActivated;
					
					rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
				}
				rigidbody.AddRelativeForce (Vector3.left * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
				transform.Rotate(new Vector3(0, -rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2) / 2 * (frameIncreaserDefault / 2 / 2 / 2));
				
				frameIncreaserDefault += frameIncreaser;
				resetPosition = false;
			}
			if (Time.time >= doFunction1ForThisLong) {
				delaytimerDone = true;
			}
		}
		else if (rotateForwardThenRightThenforwardThenRightThenForward && !resetPosition) {
			if (Time.time <= multiFunctionStartTime && delaytimerDone) {
				rigidbody.AddRelativeForce (Vector3.right * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
				transform.Rotate(new Vector3(0, rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2) / 2 * (frameIncreaserDefault / 2 / 2 / 2));
				
				frameIncreaserDefault += frameIncreaser;
				resetPosition = false;
			}
			else if (delaytimerDone && Time.time <= multiFunctionStartTime + timeTillNextMultiFunction2IsActivated) {
				// This block is to force a hard pause in the current motion
				// It simply stops the angular momentum
				if (!haveWeDoneOurOneShotYet) {
					haveWeDoneOurOneShotYet = true;
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					timeTillNextMultiFunction3IsActivated = multiFunctionStartTime + timeTillNextMultiFunction2IsActivated + 2f;
					rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
				}
			}
			else if (delaytimerDone && Time.time <= timeTillNextMultiFunction3IsActivated) {
				// Same as above block, but this directs a new set of instructions
				// This block is after the hard finish above
				if (!haveWeDoneOurOneShotYet2) {
					haveWeDoneOurOneShotYet2 = true;
					frameIncreaserDefault = 1f;
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
					changeTheStateNow += timeTillNextMultiFunction2IsActivated;
					
					rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
				}
				rigidbody.AddRelativeForce (Vector3.right * Time.deltaTime * rotationSpeed * frameIncreaserDefault);
				transform.Rotate(new Vector3(0, rotationSpeed, 0) * Time.deltaTime * (rotationSpeed / 2) / 2 * (frameIncreaserDefault / 2 / 2 / 2));
				
				frameIncreaserDefault += frameIncreaser;
				resetPosition = false;
			}
			if (Time.time >= doFunction1ForThisLong) {
				delaytimerDone = true;
			}
		}

		// When boundries are reached, reset state
		// The order goes left--> right--> top--> bottom
		if (transform.position.x <= BoundriesMinX || resetPosition) {
			outOfBoundsDetected();
			
			// Setup state to reset heading
			if ( !resetPosition ) {
				resetPosition = true;
				resumeMotion = Time.time + 1.5f;
				
				// Set direction of reset
				if (Random.Range(1,3) == 2) {
					resettingLeft = true;
				}
				else {
					resettingLeft = false;					
				}
			}
		}
		else if (transform.position.x >= BoundriesMaxX || resetPosition) {
			outOfBoundsDetected();
			
			// Setup state to reset heading
			if ( !resetPosition ) {
				resetPosition = true;
				resumeMotion = Time.time + 2f;
				
				// Set direction of reset
				if (Random.Range(1,3) == 2) {
					resettingLeft = true;
				}
				else {
					resettingLeft = false;					
				}
			}
		}
		else if (transform.position.z >= BoundriesMaxZ || resetPosition) {
			outOfBoundsDetected();
			
			// Setup state to reset heading
			if ( !resetPosition ) {
				resetPosition = true;
				resumeMotion = Time.time + 2f;
				
				// Set direction of reset
				if (Random.Range(1,3) == 2) {
					resettingLeft = true;
				}
				else {
					resettingLeft = false;					
				}
				
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
			}
		}
		else if (transform.position.z <= BoundriesMinZ || resetPosition) {
			outOfBoundsDetected();
			
			// Setup state to reset heading
			if ( !resetPosition ) {
				resetPosition = true;
				resumeMotion = Time.time + 2f;
				
				// Set direction of reset
				if (Random.Range(1,3) == 2) {
					resettingLeft = true;
				}
				else {
					resettingLeft = false;					
				}
				
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
			}
		}
		else if (resetPosition) {
			outOfBoundsDetected();
			
			// Setup state to reset heading
			if ( !resetPosition ) {
				resetPosition = true;
				resumeMotion = Time.time + 2f;
				
				// Set direction of reset
				if (Random.Range(1,3) == 2) {
					resettingLeft = true;
				}
				else {
					resettingLeft = false;					
				}

				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
			}
		}
		// When no boundries are reached, or not currently in the process of resetting yourself
		// Change state of machine as described in changeState function up the inspector
		else if (Time.time > changeTheStateNow) {
			changeState();
		}
		
		// We are resumeing flight path now since we are out of bounds
		if (resetPosition && resumeMotion < Time.time) {
			resetPosition = false;
		}
		
		// End block
		}
		
		// If self destruct is allowed, destroy self with explosion script attached
		if (shouldWeExplode < Time.time) {
			Instantiate(ExplosionPrefab, transform.position, transform.rotation);
			Destroy (gameObject);
		}
	}
	
	private void MoveWPMode() {
		// Block start
		if (wpCounter < wp.Count) {
			if ((MoveToPoint(wp[wpCounter])) == true) {
				wpCounter++;
			}
		}
		else {
			wpCounter = 0;
		}
		// Block end
	}
	
	
	// WayPointTest:
	
	private List<Vector3> wp = new List<Vector3>();
	PathTD defaultPath;
	int wpCounter = 0;
	public bool MoveToPoint(Vector3 point) {
		// Block start
		if (flyingUnit) {
			point = point + new Vector3(0f, flyingOffset, 0f);
		}
		float distanceToTarget = Vector3.Distance(point, transform.position);
		// Block end
		
		if (distanceToTarget < 0.15f) {
			return true;
		}
		
		// Look at target
		Quaternion newRotation = Quaternion.LookRotation(point - transform.position);
		transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, rotationSpeed * Time.deltaTime);
		Vector3 newTrans = (point - transform.position).normalized;
		transform.Translate(newTrans * Mathf.Min(distanceToTarget, moveSpeed * Time.deltaTime) , Space.World);
	
	
		return false;
	}
	
	// Boundry Code
	
	// This checks if our agent has collided with a boundry (a plane that triggers onTriggerEnter)
	// This will check how many collided, and release self via destroy after enough collisions occured
	private void OnTriggerEnter(Collider other) {
		howManyCollidersHaveWeDone++;
		if (howManyCollidersHaveWeDone >= howManyCollidesTillDead) {
			// Self destruct and call explosion script
			Instantiate(ExplosionPrefab, transform.position, transform.rotation);
			Destroy (gameObject);
		}
		else {
			outOfBoundsDetected();
			
			// Setup state to reset heading
			if ( !resetPosition ) {
				resetPosition = true;
				resumeMotion = Time.time + 1.5f;
				
				// Set direction of reset
				if (Random.Range(1,3) == 2) {
					resettingLeft = true;
				}
				else {
					resettingLeft = false;					
				}
			}
		}
	}
	
	// This code resets our agent to the spawn spot and in spawn rotation, allowing it
	// to return and continue, this version uses the gentle SLerp movement to make the
	// transition seem more fluid.
	private void outOfBoundsDetected() {
		rotateLeftForward = false;
		rotateRightForward = false;
		rotateLeftBackwards = false;
		rotateRightBackwards = false;
		frameIncreaserDefault = 1f;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		
		transform.rotation = Quaternion.Slerp(transform.rotation, spawnLocationRotation, Time.deltaTime * 0.26f);
		transform.position = Vector3.Slerp(transform.position, spawnLocationPosition, Time.deltaTime * 0.19f);
		
		if (resettingLeft) {
			transform.Rotate(new Vector3(0, rotationSpeed, 0) * Time.deltaTime * 3f);
		}
		else {
			transform.Rotate(new Vector3(0, -rotationSpeed, 0) * Time.deltaTime * 3f);
		}
	}
	
	// Setup random number generator
	// Automatically applies randomly new behavior
	// Slows the movement for the start of the new movement though thanks to Slerp
	private void changeState() {
		haveWeDoneOurOneShotYet = false;
		haveWeDoneOurOneShotYet2 = false;
		delaytimerDone = false;
		rotateLeftForward = false;
		rotateRightForward = false;
		rotateLeftBackwards = false;
		rotateRightBackwards = false;
		rotateForwardThenLeftThenforwardThenLeftThenForward = false;
		rotateForwardThenRightThenforwardThenRightThenForward = false;
		frameIncreaserDefault = 1f;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		
		currentState = Random.Range (1, howManyStatesAreThere+1);
		switch (currentState) {
			// Idle
			case 1:
				if (showDebugLogs) {print ("State 1; Idle");}
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				break;
			// Forward only
			case 2:
				if (showDebugLogs) {print ("State 2; Forward");}
				rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 3));
				break;
			// left and forward
			case 3:
				if (showDebugLogs) {print ("State 3; Left and Forward");}
				rigidbody.AddRelativeForce (Vector3.left * (moveSpeed * 2.2f));
				rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
				rotateLeftForward = true;
				break;
			// right and forward
			case 4:
				if (showDebugLogs) {print ("State 4; right and Forward");}
				rigidbody.AddRelativeForce (Vector3.right * (moveSpeed * 2.2f));
				rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
				rotateRightForward = true;
				break;
			//--------------------------------------------------------------
			// Backwards only
			case 5:
				if (showDebugLogs) {print ("State 5; Backwards");}
				rigidbody.AddRelativeForce (Vector3.back * (moveSpeed * 3));
				break;
			// Forward only
			case 6:
				if (showDebugLogs) {print ("State 6; Forward");}
				rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 3));
				break;
			// left and backwards
			case 7:
				if (showDebugLogs) {print ("State 7; Left and Backwards");}
				rigidbody.AddRelativeForce (Vector3.right * (moveSpeed * 2.2f));
				rigidbody.AddRelativeForce (Vector3.back * (moveSpeed * 2));
				rotateLeftBackwards = true;
				break;
			// right and backwards
			case 8:
				if (showDebugLogs) {print ("State 8; Right and Backwards");}
				rigidbody.AddRelativeForce (Vector3.left * (moveSpeed * 2.2f));
				rigidbody.AddRelativeForce (Vector3.back * (moveSpeed * 2));
				rotateRightBackwards = true;
				break;
			// Advanced Maneuvers
			// --------------------------
				case 9:
					if (showDebugLogs) {print ("State 9; Left and Forward and Left and Forward");}
					rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
					rotateForwardThenLeftThenforwardThenLeftThenForward = true;
					
					multiFunctionStartTime = Time.time + Random.Range(1f, 2.5f);
					timeTillNextMultiFunction2IsActivated = Random.Range(1f, 2.5f);
					doFunction1ForThisLong = Time.time + Random.Range(0.7f, 1.3f);
					break;
				
				case 10:
					if (showDebugLogs) {print ("State 10; Right and Forward and Right and Forward");}
					rigidbody.AddRelativeForce (Vector3.forward * (moveSpeed * 2));
					rotateForwardThenRightThenforwardThenRightThenForward = true;
					multiFunctionStartTime = Time.time + Random.Range(1f, 2.5f);
					timeTillNextMultiFunction2IsActivated = Random.Range(1f, 2.5f);
					doFunction1ForThisLong = Time.time + Random.Range(0.7f, 1.3f);
					break;
		}
		
		// After scripts have setup, call the timer for when this script
		// will be called to refigure the new state of existance
		// Added random time extension for unit separation and less swarming
		changeTheStateNow = Time.time + changeStateEveryBlankSeconds + Random.Range(1f, changeStateRandomizerMaxValue);
	}
	
	void OnDrawGizmos() {
		if (showGizmo) {
			// Draw boundires
			Vector3 boundaryV1 = new Vector3(BoundriesMinX, transform.position.y, BoundriesMaxZ);
			Vector3 boundaryV2 = new Vector3(BoundriesMaxX, transform.position.y, BoundriesMaxZ);
			Vector3 boundaryV3 = new Vector3(BoundriesMaxX, transform.position.y, BoundriesMinZ);
			Vector3 boundaryV4 = new Vector3(BoundriesMinX, transform.position.y, BoundriesMinZ);
			Gizmos.color = Color.green;
			Gizmos.DrawLine(boundaryV1, boundaryV2);
			Gizmos.DrawLine(boundaryV2, boundaryV3);
			Gizmos.DrawLine(boundaryV3, boundaryV4);
			Gizmos.DrawLine(boundaryV4, boundaryV1);
		}
	}
}
