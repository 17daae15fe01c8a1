/*
 * Gives a crossing snake a random design and fades it out when its level is punched. Start reads
 * the level number from the grandparent object's name and picks one of four design slots. It tints
 * the eyes and a translucent shine with that slot's enemy colour and assigns the three cross-snake
 * sprites. While enabled it listens to PlayerController.OnPunched, and only an event carrying this
 * object's level starts the one-second fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class CrossSnakeDesignSelection : MonoBehaviour {

    [SerializeField]
    public SpriteRenderer[] snakeSprite, snakeEyesSprite;

    [SerializeField]
    public SpriteRenderer shaine;

    private int no, newNo;

    private float t, d;

    private int level, snakeIndex;

    private Color _color;

    private int temp;

    private void OnEnable ()
    {
        PlayerController.OnPunched += FadeOut;
    }

    private void OnDisable ()
    {
        PlayerController.OnPunched -= FadeOut;
    }

    private void Start () 
    {
        level = int.Parse (transform.parent.parent.name);
        no = -1;
        SetSnakeSprite ();
    }

    private void SetSnakeSprite ()
    {
        // The int overload of Random.Range excludes the upper bound, so snakeIndex is 0 to 3.
        // EnemySnakeColor and all three CrossSnakeSprite arrays therefore need at least four
        // entries.
        snakeIndex = UnityEngine.Random.Range (0, 4);
        _color = SnakeDesignSelection.inst.snakesColor.EnemySnakeColor [snakeIndex];
        
        foreach (var sprite in snakeEyesSprite) {
            sprite.color = _color;
        }

        shaine.transform.localScale = new Vector2 (1.3f, 1f);
        // Alpha 0.35 leaves the shine as a faint version of the snake's colour, stretched
        // horizontally by the 1.3 by 1 scale set above.
        shaine.color = new Color (_color.r, _color.g, _color.b, 0.35f);

        snakeSprite [0].sprite = SnakeDesignSelection.inst.snakesDesign.CrossSnakeSprite0 [snakeIndex];
        snakeSprite [1].sprite = SnakeDesignSelection.inst.snakesDesign.CrossSnakeSprite1 [snakeIndex];
        snakeSprite [2].sprite = SnakeDesignSelection.inst.snakesDesign.CrossSnakeSprite2 [snakeIndex];
    }

    private void FadeOut (int lvl)
    {
        if (level != lvl) {
            return;
        }

        // This is the parameterless coroutine overload below, not a recursive call to this
        // handler.
        StartCoroutine (FadeOut ());
    }

    private IEnumerator FadeOut ()
    {
        t = 0f;
        d = 1f;

        // The shine is hidden at once rather than faded with the rest.
        shaine.gameObject.SetActive (false);

        while (t < d) {
            t += Time.deltaTime;

            foreach (var snake in snakeSprite) {
                // t / d runs from 0 to 1 over one second, so half a second in, alpha is 0.5. Lerp
                // clamps, so the last frame, where t may overshoot d, still lands on 0. The object
                // itself is left in place.
                snake.color = new Color (snake.color.r, snake.color.g, snake.color.b, Mathf.Lerp (1f, 0f, t / d));
            }

            foreach (var eyes in snakeEyesSprite) {
                eyes.color = new Color (eyes.color.r, eyes.color.g, eyes.color.b, Mathf.Lerp (1f, 0f, t / d));                
            }

            yield return null;
        }
    }
}
