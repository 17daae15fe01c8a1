/*
 * Rotates an object about its z axis every frame in one of five patterns. Rotate chooses the
 * pattern by comparing a pattern value with the cumulative thresholds in a RotationValues asset.
 * Each branch takes one of the asset's curves, sets its post-wrap mode and starts rotationStart
 * with random start and end values. rotationStart loops forever, passing the curve value with
 * those values to SmoothFollow.Map and scaling the result by speed. RotationValues is the
 * ScriptableObject that holds the thresholds, curves and speed and timing ranges.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class RotationMovement : MonoBehaviour {

    [SerializeField]
    private RotationValues rotationPatternValues;

    [SerializeField]
    private bool isChangeSpeed;
    [SerializeField]
    private AnimationCurve curve;

    [SerializeField]
    private float speed;
    private float duration;
    private float timer;

    void Start () {
        Rotate ();
    }

    public void Rotate ()
    {
        // pattern is fixed at 45, so the branch depends only on the asset's thresholds. For
        // example, with PingPong 20, Break 40 and ChangeDirection 60, the ChangeDirection branch
        // runs.
        int pattern = 45;
        print ("val : " + pattern);

        // The float overload includes both bounds, so speed starts positive, between 0.1 and 1.5.
        speed = UnityEngine.Random.Range (0.1f, 1.5f);
        isChangeSpeed = true;
        // The branches are tested in order, so a later one runs only when pattern is at or above
        // every earlier threshold.
        if (pattern < rotationPatternValues.PingPong) 
        {
            curve = rotationPatternValues.PingPongCurve;
            // The wrap mode decides what curve.Evaluate returns once timer / 5 passes the curve's
            // last key.
            curve.postWrapMode = WrapMode.PingPong;

            // The int range gives -10 to -6, and its absolute value is the end value, so -7 yields
            // the range -7 to 7.
            var pingPongTime = UnityEngine.Random.Range (-10, -5);
            StartCoroutine (rotationStart (pingPongTime, Mathf.Abs (pingPongTime)));
            print ("pingPong");
        } 
        else if (pattern < rotationPatternValues.Break) 
        {
            curve = rotationPatternValues.BreakCurve;
            curve.postWrapMode = WrapMode.Loop;

            StartCoroutine (rotationStart (UnityEngine.Random.Range (-2f, -0.5f), UnityEngine.Random.Range (0.5f, 10f)));
            print ("Break");
        } 
        else if (pattern < rotationPatternValues.ChangeDirection) 
        {
            curve = rotationPatternValues.ChangeDirectionCurve;
            curve.postWrapMode = WrapMode.Once;

            // The start value here is an int from -10 to 4, while the end value is a float.
            StartCoroutine (rotationStart (UnityEngine.Random.Range (-10, 5), UnityEngine.Random.Range (0.5f, 5f)));
            print ("ChangeDirection");
        } 
        else if (pattern < rotationPatternValues.AntiClockWise)
        {
            curve = rotationPatternValues.AntiClockCurve;
            curve.postWrapMode = WrapMode.PingPong;

            // An int Range with equal bounds returns that bound, so endVal is 0.
            StartCoroutine (rotationStart (UnityEngine.Random.Range (0.5f, 10f), UnityEngine.Random.Range (0, 0)));
            print ("anti");
        }
        else 
        {
            curve = rotationPatternValues.LoopCurve;
            curve.postWrapMode = WrapMode.Loop;

            StartCoroutine (rotationStart (0f, UnityEngine.Random.Range (-2, -5)));
            print ("normal");
        }
    }

    private IEnumerator rotationStart (float startVal, float endVal) {
        timer = 0f;
        print ("StartVal : " + startVal + " EndVal : " + endVal + " speed : " + speed);
        while (true) 
        {
            timer += Time.deltaTime;
            // duration counts the time since the last speed change, while timer keeps running to
            // drive the curve.
            duration += Time.deltaTime;
            if (isChangeSpeed && duration > endVal) 
            {
                print ("Change_val");
                duration = 0f;
                // Either branch turns a negative speed positive, and a positive speed is negated,
                // so each change reverses direction: 0.8 becomes -0.8, then 0.8 again.
                speed = speed < 0f && UnityEngine.Random.Range (0, 10) < 2 ? Mathf.Abs (speed) : -speed;
            }
            
            // Dividing by 5 advances the curve one unit every five seconds, so 2.5 s in it is
            // evaluated at 0.5.
            float val = SmoothFollow.Map (0f, 1f, startVal, endVal, curve.Evaluate (timer / 5f));
            // transform.Rotate takes degrees, so this turns the object by speed * val degrees each
            // frame.
            transform.Rotate (0f, 0f, speed * val);
            yield return null;
        }
    }
}

[CreateAssetMenu (fileName = "RotationPatternValues", menuName = "RotationPatternValues")]
public class RotationValues : ScriptableObject {

    [Header ("Pattern Priority")]
    [Space (5)] 
    public int PingPong;
    public int Break;
    public int ChangeDirection;
    public int AntiClockWise;

    [Header ("Idle Speed")]
    [Space (5)] 
    public float idleSpeed;

    [Header ("PingPong")]
    [Space (5)] 
    public Vector2 pingpongSpeed;
    public Vector2 pp_startRotationTime;
    public Vector2 pp_continueRotationTime;

    [Header ("BrekRotation")]
    [Space (5)]
    public Vector2 breckSpeed;

    [Header ("ChangeDirection")]
    [Space (5)]
    public Vector2 changeDirectionSpeed;
    public Vector2 cd_startRotationTime;
    public Vector2 cd_continueRotationTime;

    [Header ("AntiClockwise")]
    [Space (5)]
    public Vector2 antiClockwiseSpeed;
    public Vector2 ac_startRotationTime;
    public Vector2 ac_continueRotationTime;

    [Header ("SimpleRotation")]
    [Space (5)]
    public Vector2 simpleSpeed;
    public Vector2 simple_startRotationTime;
    public Vector2 simple_continueRotationTime;

    [Header ("Rotation Curve")]
    [HideInInspector]
    [Space (5)]
    public AnimationCurve PingPongCurve;
    [HideInInspector]
    public AnimationCurve BreakCurve;
    [HideInInspector]
    public AnimationCurve ChangeDirectionCurve;
    [HideInInspector]
    public AnimationCurve AntiClockCurve;
    [HideInInspector]
    public AnimationCurve LoopCurve;

}
