/*
 * Pulses the attached light's intensity up and down forever, from a coroutine started in Start
 * that steps it by a fixed fade after several frame yields and reverses at the bounds.
 */
using UnityEngine;
using System.Collections;

public class HaloPulser : MonoBehaviour {
	private bool lightingUp = false;
	private float fade = 0.0075f;
	
	void Start ()  {
		StartCoroutine(Pulsate());
	}
	
	IEnumerator Pulsate() {
		
		while(true) {
			yield return null;
			yield return null;
			yield return null;
			
			if (lightingUp) {
				light.intensity += fade;
			}
			else {
				light.intensity -= fade;
			}
			
			// The direction flips only after a step, so intensity can pass a bound by up to one
			// fade, e.g. 0.5975 becomes 0.605 before it starts falling.
			if (light.intensity >= 0.6f) {
				lightingUp = false;
			}
			else if (light.intensity <= 0.07f) {
				lightingUp = true;
			}
			
			yield return null;
			yield return null;
			yield return null;
			yield return new WaitForEndOfFrame();
		}
	}
}
