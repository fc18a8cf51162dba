/*
 * Moves this object along a spline every physics step. The growing passedTime plus offSet is
 * mapped into the spline's 0 to 1 range through the chosen wrap mode.
 */
using UnityEngine;

public class SplineAnimator : MonoBehaviour
{
    public Spline spline;
    public float offSet, passedTime;
    public float speed = 1.0f;
    public WrapMode wrapMode = WrapMode.Once;

    void FixedUpdate()
    {
        passedTime += Time.deltaTime * speed;
        transform.position = spline.GetPositionOnSpline(WrapValue(passedTime + offSet, 0.0f, 1.0f, wrapMode));
        transform.rotation = spline.GetOrientationOnSpline(WrapValue(passedTime + offSet, 0.0f, 1.0f, wrapMode));
    }

    /// <summary>
    /// Once and ClampForever hold at the ends, Default and Loop restart, and PingPong bounces; for
    /// v 1.3 these give 1, 0.3 and 0.7. Any other mode returns v unchanged.
    /// </summary>
    private float WrapValue(float v, float start, float end, WrapMode wMode)
    {
        switch (wMode)
        {
            case (WrapMode.ClampForever):
            case (WrapMode.Once):
                return Mathf.Clamp(v, start, end);
            case (WrapMode.Default):
            case (WrapMode.Loop):
                return Mathf.Repeat(v, end - start) + start;
            case (WrapMode.PingPong):
                return Mathf.PingPong(v, (end - start)) + start;
        }
        return v;
    }
}
