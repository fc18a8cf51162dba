/*
 * Moves the camera rig from touch input each frame: one finger drags it across the map, two moving
 * fingers change the field of view, and three fingers step through the cameraRotation presets.
 * Preset changes and the tower view are eased by Slerp in Update until the rig comes within a
 * small tolerance of the target. While a glide or a pinch runs, dragging and clamping are held
 * off. The static doCameraMove flag is shared, so any script can start or stop a preset glide.
 * moveCameraToFirstPersonView parents the rig to a tower and turns off clamping and gestures until
 * it is called again with leaveTower.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour{
	
	public float minPosY;
	public float maxPosY;
	
	private float deltaT = 0;
	Transform cam;
	Transform thisT;
	Rect topPanelRect;
	bool canIDoTheMoveYet = false;
	float PinchtouchDelta=0;
	float PinchspeedTouch0=0;
	float PinchspeedTouch1=0;
	float z=0;
	
	// for changing camera angles with predefined values
	public int currentCameraAngle = 0;
	public Transform[] cameraRotation;
	public Transform currentCameraRotation;
	public static bool doCameraMove = false;
	/// <summary>
	/// Set by a pinch or a preset glide, it blocks dragging and clamping until every finger lifts,
	/// so a finger left over from a pinch cannot start a drag.
	/// </summary>
	bool DoINeedToResetBecauseOfThePinch = false;
	
	/// <summary>
	/// Time after which a one-finger drag may move the rig; it is pushed 0.5 s past the end of each
	/// preset glide.
	/// </summary>
	float timeToMove = 0;
	/// <summary>
	/// Cooldown for the three-finger gesture, so a gesture lasting many frames advances at most one
	/// preset per 0.6 s.
	/// </summary>
	float timeToMoveForThreeFingerRotation = 0;
	
	// firstperson
	bool movingToFirstPerson = false;
	Transform movingTo;

	
	// boundaries
	public bool stopClamping = false;
	public float minPosX = -10.0f;
	public float maxPosX = 10.0f;
	public float minPosZ = -10.0f;
	public float maxPosZ = 10.0f;	

	public float minRadius = 8.0f;
	public float maxRadius = 30.0f;
	
	public float minRotateAngle = -49.0f;
	public float maxRotateAngle = 100.0f;
	
	public float Pinchspeed = 2.5f;
	public float PinchMINSCALE = 2.0f;
	public float PinchMAXSCALE = 5.0f;
	public float PinchminPinchSpeed = 5.0f;
	public float PinchvarianceInDistances = 5.0f;
	Vector2 PinchprevDist = new Vector2(0, 0);
	Vector2 PinchcurDist  = new Vector2(0, 0);
	
	Vector3 hit_position = Vector3.zero;
	Vector3 current_position = Vector3.zero;
	Vector3 camera_position = Vector3.zero;
	/// <summary>
	/// Multiplier on the Slerp rates; it grows each frame once the rig is near its target and
	/// returns to 1 on arrival.
	/// </summary>
	float speedIncreaser = 1;
	
	public bool showGizmo = true;
	
	/// <summary>
	/// Cached instance returned by the instance getter.
	/// </summary>
	static CameraControl s_Instance;
	
	void Awake(){
		thisT = transform;
		cam = Camera.main.transform;	
		timeToMove = Time.time;
		CameraControl.doCameraMove = false;
	}
	
	void Start(){
		// Forces the angle limits into the range 10 to 89 and the radius to at least 1.
		minRotateAngle = Mathf.Max(10, minRotateAngle);
		maxRotateAngle = Mathf.Min(89, maxRotateAngle);
		minRadius = Mathf.Max(1, minRadius);
		// A strip across the top sixth of the screen, padded one pixel past each edge.
		topPanelRect = new Rect(-1, -1, Screen.width+2, Screen.height/6);
	}
	

	void Update(){
		if(!UI.paused){
			// move to first home
			if(movingToFirstPerson){
				CameraControl.doCameraMove = false;
				// While x is within 3.5 units of the target, speedIncreaser grows by 0.079 each
				// frame, so after ten such frames it is 1.79 and the final approach speeds up.
				thisT.rotation = Quaternion.Slerp(transform.rotation, movingTo.rotation, Time.deltaTime * 2.45f * speedIncreaser);
				thisT.position = Vector3.Slerp(transform.position, movingTo.position, Time.deltaTime * 1.35f * speedIncreaser);
				if(Mathf.Abs(transform.position.x - movingTo.position.x) < 3.5f){
					speedIncreaser += 0.079f;
				}
				
				// The tower glide ends only when all three axes are within about 0.0006 units of
				// the target.
				if(Mathf.Abs(transform.position.x - movingTo.position.x) < 0.0006f){
					if(Mathf.Abs(transform.position.z - movingTo.position.z) < 0.0005f){
						if(Mathf.Abs(transform.position.y - movingTo.position.y) < 0.0006f){
							movingToFirstPerson = false;					
							speedIncreaser = 1;
						}
					}
				}
			}else if(CameraControl.doCameraMove){
				// Holds off dragging and clamping during the glide and until all fingers lift.
				DoINeedToResetBecauseOfThePinch = true;
				thisT.rotation = Quaternion.Slerp(transform.rotation, currentCameraRotation.rotation, Time.deltaTime * 2.45f * speedIncreaser);
				thisT.position = Vector3.Slerp(transform.position, currentCameraRotation.position, Time.deltaTime * 1.55f * speedIncreaser);
				if(Mathf.Abs(transform.position.x - currentCameraRotation.position.x) < 2.1f){
					speedIncreaser += 0.075f;
				}
				// Arrival needs only x and z within 0.2, and y is not checked; drags then wait a
				// further 0.5 s.
				if(Mathf.Abs(transform.position.x - currentCameraRotation.position.x) < 0.2f){
					if(Mathf.Abs(transform.position.z - currentCameraRotation.position.z) < 0.2f){
						CameraControl.doCameraMove = false;
						timeToMove = Time.time + 0.5f;
						speedIncreaser = 1;
					}
				}
			}
			
			
			
			
			
			
			// Divides out timeScale so deltaT tracks real time; for example, a 0.01 s frame at
			// timeScale 0.5 gives 0.02.
			if(Time.timeScale == 1){
				deltaT = Time.deltaTime;
			}else{
				deltaT = Time.deltaTime/Time.timeScale;
			}
			
			//////////////////////////////////////////////////// for normal camera movement
			
			
			
			if(!movingToFirstPerson && !stopClamping && Input.touchCount >= 3){
				// Only the second touch has to move. Returning skips pinch, drag and clamp for
				// this frame.
				if(Input.GetTouch(1).phase == TouchPhase.Moved){
					if(timeToMoveForThreeFingerRotation < Time.time){
						doCameraChange();
						timeToMoveForThreeFingerRotation = Time.time + 0.6f;
						return;
					}
				}
			}
			/////////////////////////////////////////////// for pinch zoom
			if(!movingToFirstPerson && !stopClamping && Input.touchCount == 2){
				
				
				if(Input.GetTouch(0).phase == TouchPhase.Moved){
					
					
					if(Input.GetTouch(1).phase == TouchPhase.Moved){
						DoINeedToResetBecauseOfThePinch = true;
						PinchcurDist = Input.GetTouch(0).position - Input.GetTouch(1).position; //current distance between finger touches
						// Subtracting deltaPosition rebuilds last frame's finger positions, so the
						// pinch measure reflects only this frame's motion.
						PinchprevDist = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition)); //difference in previous locations using delta positions
						// Positive when the fingers spread apart. Both speeds below are in pixels
						// per second.
						PinchtouchDelta = PinchcurDist.magnitude - PinchprevDist.magnitude;
						PinchspeedTouch0 = Input.GetTouch(0).deltaPosition.magnitude / Input.GetTouch(0).deltaTime;
						PinchspeedTouch1 = Input.GetTouch(1).deltaPosition.magnitude / Input.GetTouch(1).deltaTime;
						
						// With the default variance of 5, a delta of -4 or less widens the field
						// of view, and any larger delta narrows it; both fingers must move faster
						// than PinchminPinchSpeed. For example, a field of view of 4 with
						// Pinchspeed 2.5 would reach 6.5 but is clamped to 5.
						if (PinchtouchDelta + PinchvarianceInDistances <= 1 && PinchspeedTouch0 > PinchminPinchSpeed && PinchspeedTouch1 > PinchminPinchSpeed)
						{
							//zoom in to object
							camera.fieldOfView = Mathf.Clamp(camera.fieldOfView + 1f * Pinchspeed, PinchMINSCALE, PinchMAXSCALE);
						}
						
						if (PinchtouchDelta + PinchvarianceInDistances > 1 && PinchspeedTouch0 > PinchminPinchSpeed && PinchspeedTouch1 > PinchminPinchSpeed)
						{	
							//zoom out of object
							camera.fieldOfView = Mathf.Clamp(camera.fieldOfView - Pinchspeed, PinchMINSCALE, PinchMAXSCALE);
						}	
						// Skips drag and clamp while pinching.
						return;		
					}
				}
			}
			
			if(!movingToFirstPerson && !stopClamping && !DoINeedToResetBecauseOfThePinch){
				// MOUSE
				if(!stopClamping && Input.touchCount == 1){
					if(Input.GetTouch(0).phase == TouchPhase.Began) {
						//if a mouse button is clicked, get the mouse position and camera position
						hit_position = Input.GetTouch(0).position;
						camera_position = transform.position;    
					}
				}
					
				
				
				
					
				if(!stopClamping && Input.touchCount == 1){
					if(Input.GetTouch(0).phase == TouchPhase.Moved){
						if(!CameraControl.doCameraMove){
							// Drags wait while a glide runs and for 0.5 s after one ends.
							if(timeToMove < Time.time ){
								current_position = Input.GetTouch(0).position;
								LeftMouseDrag();  
							}
						}
					}
				}
				
				
				if(!stopClamping){
					// Keeps the rig inside the box that OnDrawGizmos draws.
					var xPos = Mathf.Clamp(thisT.position.x, minPosX, maxPosX);
					var zPos = Mathf.Clamp(thisT.position.z, minPosZ, maxPosZ);
					var yPos = Mathf.Clamp(thisT.position.y, minPosY, maxPosY);
					thisT.position = new Vector3(xPos,yPos,zPos);
				}
			}
		}
		// Runs even while paused, so lifting all fingers always clears the pinch hold.
		if(DoINeedToResetBecauseOfThePinch && Input.touchCount == 0){
			DoINeedToResetBecauseOfThePinch = false;
		}
	}
	
	
	// MOBILE CAMERA MOVE
	private void LeftMouseDrag(){
		//From the Unity3D docs: "The z position is in world units from the camera."  In my case I'm using the y-axis as height
		//with my camera facing back down the y-axis.  You can ignore this when the camera is orthograhic.
		current_position.z = hit_position.z = camera_position.y;
		
		//Convert world and screen positions to Difference in World Position 
		Vector3 Differential =  Camera.main.ScreenToWorldPoint(current_position) - Camera.main.ScreenToWorldPoint(hit_position);
		
		//Invert for some reason. I don't think this is the most elegant way. You can probably multiply by a Negative value in the beginning. 
		Differential *= -1;
		
		//Move the position of the camera based on the original press relative to the current drag. 
		Vector3 Destination =  camera_position + Differential;

		//Apply to Camera's position
		thisT.position = Destination;
	}
	

	/// <summary>
	/// When showGizmo is set, draws the X/Z clamp rectangle in green at the rig's current height
	/// and the Y range in cyan through its position.
	/// </summary>
	void OnDrawGizmos(){
		if(showGizmo){
			Vector3 bottomLeftBack = new Vector3(minPosX, transform.position.y, maxPosZ);
			Vector3 bottomRightBack = new Vector3(maxPosX, transform.position.y, maxPosZ);
			Vector3 bottomRightFront = new Vector3(maxPosX, transform.position.y, minPosZ);
			Vector3 bottomLeftFront = new Vector3(minPosX, transform.position.y, minPosZ);
			
			Gizmos.color = Color.green;
			Gizmos.DrawLine(bottomLeftBack, bottomRightBack);
			Gizmos.DrawLine(bottomRightBack, bottomRightFront);
			Gizmos.DrawLine(bottomRightFront, bottomLeftFront);
			Gizmos.DrawLine(bottomLeftFront, bottomLeftBack);
			
			Vector3 pivotToMinY = new Vector3(transform.position.x, minPosY, transform.position.z);
			Vector3 pivotToMaxY = new Vector3(transform.position.x, maxPosY, transform.position.z);
			Gizmos.color = Color.cyan;
			Gizmos.DrawLine(pivotToMinY, pivotToMaxY);
		}
	}
	
	/// <summary>
	/// Advances to the next preset and wraps to index 0 after the last, so with three presets the
	/// index runs 1, 2, 0. Every call starts a glide through doCameraMove, and cameraRotation needs
	/// at least one entry.
	/// </summary>
	public void doCameraChange(){
		
		if(currentCameraAngle < cameraRotation.Length - 1)
		{
			currentCameraAngle = currentCameraAngle +1;
			currentCameraRotation = cameraRotation[currentCameraAngle];
			CameraControl.doCameraMove = true;
		}else{	
			currentCameraAngle = 0;
			currentCameraRotation = cameraRotation[currentCameraAngle];
			CameraControl.doCameraMove = true;
		}
	}
	
	/// <summary>
	/// With leaveTower, the rig is unparented, clamping resumes and the collider is turned off, and
	/// the two transforms are ignored. Otherwise the field of view becomes 50 and the rig is
	/// parented to the tower, then glides to position with clamping and gestures off.
	/// </summary>
	public void moveCameraToFirstPersonView(Transform position, Transform parentToThisTower, bool leaveTower){
		if(leaveTower){
			transform.parent = null;
			movingToFirstPerson = false;
			stopClamping = false;
			CameraControl.doCameraMove = false;
			collider.enabled = false;
		}else{
			camera.fieldOfView = 50;
			Camera.main.fieldOfView = 50;
			collider.enabled = true;
			movingTo = position;
			movingToFirstPerson = true;
			stopClamping = true;
			CameraControl.doCameraMove = false;
			transform.parent = parentToThisTower;
		}
	}
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	
	/// s_Instance ////
	
	// singleton
	public static CameraControl instance
	{
		// Finds a CameraControl in the scene, or creates a new GameObject carrying one if none
		// exists, then caches it in s_Instance.
		get
		{
			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(CameraControl)) as CameraControl;
			}
 
			if (s_Instance == null)
			{
				GameObject go = new GameObject("CameraControl");
				s_Instance = go.AddComponent(typeof(CameraControl)) as CameraControl;
			}
			return s_Instance;
		}
	}
	
	// this line is for Unity scritpt reloading
	void OnApplicationQuit(){
		// Clears the cache so the next getter call searches again.
		s_Instance = null;
	}
}
