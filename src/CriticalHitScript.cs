/*
 * Moves the object each frame by its three float speeds scaled by frame time, giving a constant
 * drift, and destroys it timeTillDestroyed seconds after Start.
 */
using UnityEngine;

public class CriticalHitScript : MonoBehaviour {
	public float floatYSpeed = 0.7f;
	public float floatXSpeed = 0.7f;
	public float floatZSpeed = 0.7f;
	public float timeTillDestroyed = 0.5f;

	
	
	
	// Use this for initialization
	void Start () {
		Destroy (gameObject,timeTillDestroyed);
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(transform.position.x + floatXSpeed * Time.deltaTime, transform.position.y + floatYSpeed * Time.deltaTime, transform.position.z + floatZSpeed * Time.deltaTime);
	}
}
