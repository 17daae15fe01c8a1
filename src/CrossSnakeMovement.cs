/*
 * Moves a crossing snake upward in local space at snakeSpeed until it passes endPos's height, then
 * snaps it back to startPos's height and repeats indefinitely. GameManager.OnSetCrossSnakeSpeed
 * sets the speed for a level, adding a per-snake bonus when the parent is tagged CSS.
 * PlayerController.OnPunched for this level removes the snake's EdgeCollider2D while the movement
 * keeps running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrossSnakeMovement : MonoBehaviour {

    [SerializeField]
    private Transform startPos, endPos;

    [SerializeField]
    private float snakeSpeed;

    private Vector2 firstPos;

    private int spn;

    private int level;

    private void OnEnable ()
    {
        GameManager.OnSetCrossSnakeSpeed += SetSpeed;
        PlayerController.OnPunched += RemoveColider;
    }

    private void OnDisable ()
    {
        GameManager.OnSetCrossSnakeSpeed -= SetSpeed;
        PlayerController.OnPunched -= RemoveColider;
    }

    private void Awake ()
    {
        // This speed applies until a SetSpeed event for this level arrives.
        snakeSpeed = 0.5f;
    }

    private void Start () 
    {
        level = int.Parse (transform.parent.parent.name);
        if (transform.parent.CompareTag ("CSS")) {
            // Under a CSS parent the object's own name must be an integer; it becomes spn, which
            // selects the speed bonus in SetSpeed.
            spn = int.Parse (transform.name);
        }
        StartCoroutine (CrossMoveing ());
    }

    private IEnumerator CrossMoveing ()
    {
        firstPos = transform.localPosition;
        // The loop continues while the snake is still below endPos, climbing snakeSpeed units per
        // second.
        while (endPos.localPosition.y > transform.localPosition.y) { 
            transform.localPosition += Vector3.up * snakeSpeed * Time.deltaTime;
            yield return null;
        }
        // Only y is reset, so the snake keeps its horizontal lane.
        transform.localPosition = new Vector2 (transform.localPosition.x, startPos.localPosition.y);
        // Each pass starts a fresh coroutine and the current one then ends, so exactly one
        // movement loop is active at a time.
        StartCoroutine (CrossMoveing ());
    }

    private void SetSpeed (int lvl, float speed)
    {
        // The level is parsed again from the grandparent's name instead of using the level field.
        if (int.Parse (transform.parent.parent.name) != lvl) {
            return;
        }
        
        if (transform.parent.CompareTag ("CSS")) {
            // For example, a speed of 2.0 for spn 2 becomes 2.5. Other spn values, and snakes
            // whose parent is not tagged CSS, take the speed unchanged.
            switch (spn) {
                case 0:
                    speed += 0.4f;
                    break;
                case 1:
                    speed += 0.2f;
                    break;
                case 2:
                    speed += 0.5f;
                    break;
            }
        }
        snakeSpeed = speed;
    }

    private IEnumerator SpeedIncreass (float targetSpeed)
    {
        // The speed rises by one unit per second until it reaches targetSpeed.
        while (snakeSpeed < targetSpeed) {
            snakeSpeed += Time.deltaTime;
            yield return null;
        }
    }

    private void RemoveColider (int lvl)
    {
        if (level != lvl) {
            return;
        }

        Destroy (transform.GetComponent <EdgeCollider2D> ());
    }
}
