/*
 * Exposes an array of shoot point transforms on a turret object.
 */
using UnityEngine;

public class TurretObject : MonoBehaviour {

    public Transform[] shootPoint;

}
