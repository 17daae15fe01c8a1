/*
 * Drives an endless z-rotation cycle set up by a SelectRotation asset. After one end-of-frame wait
 * it ramps the speed up, holds it for a set time, ramps it down, and then starts again. Each phase
 * starts the next one as a new coroutine. Every cycle opens with RotationHandler, so the asset's
 * speed and direction change once per cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotatingThing : MonoBehaviour
{
    public SelectRotation selectRotation;

    private void Start()
    {
        InitializeAndStartRotate(selectRotation);
    }

    public void InitializeAndStartRotate(SelectRotation rotationRef)
    {
        print("start");
        // Start passes the inspector value, so this only replaces the asset when an outside caller
        // passes a different one.
        selectRotation = rotationRef;

        selectRotation.ObjectOnEnable();
        // The first RotationHandler call waits until the end of the frame after ObjectOnEnable has
        // set the starting direction.
        StartCoroutine(WaitLittle());
    }

    IEnumerator WaitLittle()
    {
        yield return new WaitForEndOfFrame();
        StartRotation();
    }

    void StartRotation()
    {
        selectRotation.RotationHandler();
        // The speed and ramp time are read now and passed by value, so the whole cycle uses this
        // cycle's speed.
        StartCoroutine(StartRotate(selectRotation.rotationSpeed, selectRotation.rotationStartTime));
    }

    IEnumerator StartRotate(float rotationSpeed, float rotationStartTime)
    {
        //from 0 to 100%
        print("start_Rotate");
        // A ramp time of zero skips the ramp and so avoids dividing by zero.
        if (rotationStartTime != 0)
        {
            float time = 0;

            while (time <= rotationStartTime)
            {
                float timeToMaxSpeed = time / rotationStartTime;
                // The speed is applied as degrees per frame. For example, rotationSpeed 4 with
                // ramp time 2 gives 2 degrees on a frame where time is 1.
                float speed = Mathf.Lerp(0, rotationSpeed, timeToMaxSpeed);
                gameObject.transform.Rotate(0, 0, speed);
                yield return null;
                time += Time.deltaTime;
            }
        }
        StartCoroutine(ContinueRotate(rotationSpeed, rotationStartTime));
    }

    IEnumerator ContinueRotate(float rotationSpeed, float rotationStartTime)
    {
        //From 100% constant
        print("Continue_Rotate");
        float elapsedTime = 0;

        // The hold length is read from the asset on every frame, unlike the speed, which was fixed
        // when the cycle started.
        while (elapsedTime < selectRotation.rotationTime)
        {
            elapsedTime += Time.deltaTime;
            gameObject.transform.Rotate(0, 0, rotationSpeed);
            yield return null;
        }

        StartCoroutine(StopRotate(rotationSpeed, rotationStartTime));
    }

    IEnumerator StopRotate(float rotationSpeed, float rotationStartTime)
    {
        //From 100 to 0%
        print("Stop_Rotate");
        if (rotationStartTime != 0)
        {
            float time = 0;

            while (time <= rotationStartTime)
            {
                float timeToStopSpeed = time / rotationStartTime;
                float speed = Mathf.Lerp(rotationSpeed, 0, timeToStopSpeed);
                gameObject.transform.Rotate(0, 0, speed);
                yield return null;
                time += Time.deltaTime;
            }
        }
        // Going back to StartRotation chains cycles with no end, so the rotation only stops if the
        // coroutines are stopped or the object is disabled.
        StartRotation();
    }

}
