/*
 * Rotates a snake about its z axis in a repeating cycle. StartRotation ramps the per-frame angle
 * from zero up to rotationSpeed over half of rotationTime, ContinueRotation holds it for
 * rotationTime, and StopRotation ramps it back to zero over half of rotationTime. Beahvioure then
 * adjusts the speed and time and starts the cycle again. RandomBehaviour, called once from Start,
 * draws the speed, sets one behaviour flag and draws a rotation time. The sign of rotationSpeed
 * also sets the body colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnakeBehaviour : MonoBehaviour {

    [SerializeField ]
    private SpriteRenderer[] snakeSprite;
    [SerializeField]
    public float rotationSpeed;
    [SerializeField]
    private bool isPingPong;
    [SerializeField]
    private bool isAntiClockWise;
    [SerializeField]
    private bool isChangeDirection;
    [SerializeField]
    private bool isBreak;
    [SerializeField]
    private bool isChangeSpeed;
    [SerializeField]
    private bool isNormal;
    [SerializeField]
    private float rotationTime;

    [SerializeField]
    private int numberOfSnakeGroup;
    private float duration;
    private float elapse;
    private void Start () 
    {
        // The parent's child count includes this object.
        numberOfSnakeGroup = transform.parent.childCount;
        RandomBehaviour ();
    }

    private void RandomBehaviour ()
    {
        rotationSpeed = GameManager.Random (1.5f, 4f);
        if (numberOfSnakeGroup > 1) 
        {
            // The loop redraws until the speed is not approximately equal to the parent's second
            // child's speed. If this object is that child, it compares against its own draw from
            // the line above.
            float secondSpeed = transform.parent.GetChild (1).GetComponent <SnakeBehaviour> ().rotationSpeed;
            do {
                rotationSpeed = GameManager.Random (0.1f, 3f);
            } while (Mathf.Approximately (rotationSpeed, secondSpeed));
        }

        // The value is fixed at 85, so only isNormal is set, and isChangeSpeed stays false because
        // 85 is not below 30.
        int randomBeahviour = 85;
        if (randomBeahviour < 20) 
        {
            isPingPong = true;
        } 
        else if (randomBeahviour < 50)
        {
            isChangeDirection = true;
        } 
        else if (randomBeahviour < 65)
        {
            isAntiClockWise = true;
        }
        else if (randomBeahviour < 80)
        {
            isBreak = true;
        }
        else if (randomBeahviour < 100)
        {
            isNormal = true;
        }

        // Random Speed change
        if (randomBeahviour > 0 && randomBeahviour < 30) {
            isChangeSpeed = true;
        }

        // This time holds only when no flag overrides it: Beahvioure replaces it with 2 for break
        // and 10 for normal.
        rotationTime = GameManager.Random (3f, 6f);

        Beahvioure ();
    }

    private void Beahvioure ()
    {
        // The flags are never cleared, so every cycle repeats the same branch.
        if (isChangeSpeed && isPingPong) {
            if (rotationSpeed < 0) {
                rotationSpeed = GameManager.Random (-4f, -1.5f);
            } else {
                rotationSpeed = GameManager.Random (1.5f, 4f);
            }
        } else if (isChangeSpeed) {
            rotationSpeed = GameManager.Random (1.5f, 4f);
        }

        if (isPingPong) 
        {
            // With isPingPong the sign flips on every cycle, so a speed of 2 becomes -2, then 2.
            rotationSpeed = rotationSpeed > 0 ? -rotationSpeed : Mathf.Abs (rotationSpeed);
        } 
        else if (isAntiClockWise) 
        {
            rotationSpeed = -rotationSpeed;
        } 
        else if (isChangeDirection) 
        {
            // The direction is redrawn on each cycle.
            rotationSpeed = GameManager.Random (0, 50) > 25 ? -rotationSpeed : rotationSpeed;
        } 
        else if (isBreak) 
        {
            rotationTime = 2;
        } 
        else if (isNormal) 
        {
            rotationTime = 10;
        }

        // Negative speeds tint the body grey; zero and positive speeds tint it red.
        if (rotationSpeed < 0) 
        {
            for (int i = 0; i < snakeSprite.Length; i++) {
                snakeSprite [i].color = new Color32 (185, 185, 185, 255);
            }
        }
        else 
        {
            for (int i = 0; i < snakeSprite.Length; i++) {
                snakeSprite [i].color = new Color32 (255, 0, 50, 255);
            }
        }
        
        StartCoroutine (StartRotation ());
    }

    private IEnumerator StartRotation ()
    {
        // With rotationTime 10, the ramp up takes 5 s, the hold 10 s and the ramp down 5 s, so one
        // full cycle lasts 20 s.
        duration = rotationTime / 2;
        elapse = 0f;

        while (elapse < duration) 
        {
            elapse += Time.deltaTime;
            // Rotate takes degrees, so the turn per frame climbs linearly from 0 to rotationSpeed
            // degrees.
            transform.Rotate (0f, 0f, Mathf.Lerp (0, rotationSpeed, elapse / duration));
            yield return null;
        }
        StartCoroutine (ContinueRotation ());
    }

    private IEnumerator ContinueRotation ()
    {
        duration = rotationTime;
        float timer = 0f;

        while (timer < duration) 
        {
            timer += Time.deltaTime;
            transform.Rotate (0f, 0f, rotationSpeed);
            yield return null;
        }
        StartCoroutine (StopRotation ());
    }

    private IEnumerator StopRotation ()
    {
        duration = rotationTime / 2;
        float timer = 0f;

        while (timer < duration) 
        {
            timer += Time.deltaTime;
            transform.Rotate (0f, 0f, Mathf.Lerp (rotationSpeed, 0, timer / duration));
            yield return null;
        }

        // Each coroutine starts the next and then ends, so one rotation phase runs at a time, and
        // the cycle continues as long as the object is active.
        Beahvioure ();
    }
}
