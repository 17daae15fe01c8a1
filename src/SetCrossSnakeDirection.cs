/*
 * Aims a crossing-snake group and drives its speed and exit. Start reads the level from the
 * parent's name, destroys the object on every 25th level, and rotates it by an angle chosen by
 * which side of the player the parent sits on. ObstacleSpowner.OnSnakeActive naming this object
 * picks a random speed and hands it with the level to GameManager.SetCrossSankeSpeed.
 * PlayerController.OnPunched for this level scales the object to double size over one second and
 * destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class SetCrossSnakeDirection : MonoBehaviour {

    public float snakeSpeed;

    private float t, d;

    private int level;

    private void OnEnable ()
    {
        ObstacleSpowner.OnSnakeActive += ActiveSnake;
        PlayerController.OnPunched += FadeOut;
    }

    private void OnDisable ()
    {
        ObstacleSpowner.OnSnakeActive -= ActiveSnake;
        PlayerController.OnPunched -= FadeOut;
    }

    private void Start () 
    {
        level = int.Parse (transform.parent.name);

        // Level 50, for example, is removed. Destroy takes effect later in the frame, so the rest
        // of Start still runs.
        if (level % 25 == 0) {
            Destroy (gameObject);
        }

        snakeSpeed = 0.2f;
        if (transform.parent.position.x <= PlayerController.inst.transform.position.x) {
            // Range(0, 20) gives 0 to 19, so here -60 and 120 each have 10 chances in 20. In the
            // else branch, 60 needs 11 to 19 (9 in 20) and -120 takes the other 11.
            transform.Rotate (0f, 0f, UnityEngine.Random.Range (0, 20) < 10 ? -60 : 120);    
        } else {
            transform.Rotate (0f, 0f, UnityEngine.Random.Range (0, 20) > 10 ? 60 : -120);
        }
    }

    private void ActiveSnake (string snakeName)
    {
        if (snakeName == gameObject.name) {

            if (PlayerController.inst.LevelNumber <= 150) { 
                // Up to level 150 the speed falls between 1.5 and 2.5; above it, between 2 and
                // 3.1.
                snakeSpeed = UnityEngine.Random.Range (1.5f, 2.5f);
            } else {
                snakeSpeed = UnityEngine.Random.Range (2f, 3.1f);
            }
            
            GameManager.inst.SetCrossSankeSpeed (int.Parse (transform.parent.name), snakeSpeed);
        }
    }

    private void FadeOut (int lvl)
    {
        if (level != lvl) {
            return;
        }

        StartCoroutine (FadeOut ());
    }

    private IEnumerator FadeOut ()
    {
        t = 0f;
        d = 1f;

        while (t < d) {
            t += Time.deltaTime;
            // Scale grows from 1 to 2, so it reaches 1.5 at half a second.
            transform.localScale = Vector2.Lerp (Vector2.one, new Vector2 (2f, 2f), t / d);
            yield return null;
        }
        Destroy (gameObject);
    }
}
