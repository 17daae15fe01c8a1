/*
 * Provides the base rotation cycle. Behaviour starts StartRotation, which ramps the per-step
 * rotation up from zero over rotationStartTime. ContinueRotation then spins steadily for
 * rotationTime, and StopRotation ramps down over the same start time and calls Behaviour again, so
 * the cycle repeats while the object lives. Each step scales rotationSpeed by the game's speed
 * multiplier and waits 0.01 seconds. ChangeDirection broadcasts the object's name, parsed as a
 * level number, with the current speed.
 */
using System;
using System.Collections;
using UnityEngine;

public class RotationBehaviour : MonoBehaviour
{
    [SerializeField]
    public RotationValues rotateVal;
    [SerializeField]
    public float rotationSpeed;
    public float rotationStartTime;
    public float rotationTime;
    float duration, elapse;
    public static event Action<int, float> OnChangeDirection;
    // Start is called before the first frame update
    void Start()
    {
       
    }
    public virtual void Behaviour()
    {
        StartCoroutine(StartRotation(rotationStartTime));
    }

    public void ChangeDirection()
    {
        // The event is raised only when it has subscribers. int.Parse requires the object's name
        // to be an integer.
        if(OnChangeDirection!=null)
        OnChangeDirection(int.Parse(transform.name), rotationSpeed);
    }

    IEnumerator StartRotation(float _rotationStartTime)
    {
        duration = _rotationStartTime;
        elapse = 0;
        while (elapse < duration)
        {
            elapse += Time.deltaTime;
            // The angle is applied per step rather than scaled by time, so the spin rate follows
            // how often steps run. For example, speed 0.2 with multiplier 1 at elapse 1 of a
            // 2-second ramp turns 0.1 degrees.
            transform.Rotate(0, 0, Mathf.Lerp(0, rotationSpeed * GameManager.inst.DM.data.speedMultiplier, elapse / duration));
            yield return new WaitForSeconds(.01f);
        }
        StartCoroutine(ContinueRotation(rotationTime));
    }
    IEnumerator ContinueRotation(float _rotationTime)
    {
        duration = _rotationTime;
        float timer=0;
        while (timer < duration)
        {
            timer += Time.deltaTime;
            transform.Rotate(0, 0,  rotationSpeed * GameManager.inst.DM.data.speedMultiplier);
            yield return new WaitForSeconds(.01f);
        }
        // The ramp-down reuses rotationStartTime, so ramping up and ramping down last equally
        // long.
        StartCoroutine(StopRotation(rotationStartTime));
    }
    IEnumerator StopRotation(float _rotationStopTIme)
    {
        duration = _rotationStopTIme;
        float timer = 0;
        while (timer < duration)
        {
            timer += Time.deltaTime;
            transform.Rotate(0, 0, Mathf.Lerp(rotationSpeed * GameManager.inst.DM.data.speedMultiplier, 0, timer / duration));
            yield return new WaitForSeconds(.01f);
        }
        Behaviour();
    }
}
