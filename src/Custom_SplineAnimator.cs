/*
 * Moves this object along a spline in one direction per call. goForward or goBackwards sets the
 * spline, the direction and the start time. FixedUpdate then advances passedTime each physics step
 * and poses the transform until the time leaves the 0 to 1 range. wrapMode only serves as a
 * direction flag here, with Default meaning backwards.
 */
using UnityEngine;

public class Custom_SplineAnimator : MonoBehaviour
{
    public Spline spline;
    public float offSet, passedTime;
    public float speed = 1.0f;
    public WrapMode wrapMode = WrapMode.Once;
    public bool moveCamera;

    void FixedUpdate()
    {
        if (moveCamera)
        {
            // Any mode other than Default counts as forward, so passedTime grows; Default makes it
            // shrink.
            if (wrapMode != WrapMode.Default)
            {
                passedTime += Time.deltaTime * speed;
            }
            else
            {
                passedTime -= Time.deltaTime * speed;
            }

            transform.position = spline.GetPositionOnSpline(passedTime + offSet);
            transform.rotation = spline.GetOrientationOnSpline(passedTime + offSet);

            // The pose is applied before this check, so the last sample lies just past 0 or 1 plus
            // offSet; at speed 1 a trip takes about one second.
            if (passedTime < 0f || passedTime > 1f)
            {
                moveCamera = false;
            }
        }
    }

    public void goForward(Spline whatSpline, float overrideSpeed)
    {
        // A zero or negative overrideSpeed keeps whatever speed was set before.
        if(overrideSpeed > 0.0f)
        {
           speed=overrideSpeed;
        }
        spline = whatSpline;
        wrapMode = WrapMode.Once;
        passedTime = 0.0f;
        moveCamera= true;
    }

    public void goBackwards(Spline whatSpline, float overrideSpeed)
    {
        if(overrideSpeed > 0.0f)
        {
           speed=overrideSpeed;
        }
        spline = whatSpline;
        wrapMode = WrapMode.Default;
        passedTime = 1.0f;
        moveCamera= true;
    }

    /// <summary>
    /// Reports arrival by comparing passedTime with the end that matches the current direction: 1
    /// when going forward, 0 when going backwards.
    /// </summary>
    public bool weAtOurLocation()
    {
        if(wrapMode != WrapMode.Default)
        {
           if(passedTime >= 1.0f)
           {
               return true;
           }
        }
        else
        {
           if(passedTime <= 0.0f)
           {
               return true;
           }
        }

        return false;
    }

    public void setSpeed(float setSpeed)
    {
        speed=setSpeed;
    }
}
