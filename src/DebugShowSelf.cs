/*
 * Draws a wire sphere of radius 0.5 when selected.
 */
using UnityEngine;

public class DebugShowSelf : MonoBehaviour {
	
	void OnDrawGizmosSelected() 
	{
		
		Gizmos.DrawWireSphere(transform.position, 0.5f);
	}
}
