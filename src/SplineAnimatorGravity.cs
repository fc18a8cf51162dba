/*
 * Pulls this object's rigidbody toward the nearest point on the spline each physics step. The
 * force scales as gravityConstant times mass over the distance squared.
 */
using UnityEngine;

public class SplineAnimatorGravity : MonoBehaviour
{
    public Spline spline;
    public float gravityConstant = 9.81f;
    public int iterations = 5;

    void FixedUpdate()
    {
        if (rigidbody == null || spline == null) return;
        Vector3 connectionVector = spline.GetShortestConnection(rigidbody.position, iterations);
        rigidbody.AddForce(connectionVector * (Mathf.Pow(connectionVector.magnitude, -3.0f) * gravityConstant * rigidbody.mass));
    }
}
