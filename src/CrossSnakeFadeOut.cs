/*
 * Fades every listed snake sprite to transparent over one second and then destroys the object.
 * This happens only when PlayerController.OnPunched reports the level number parsed from the
 * parent object's name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrossSnakeFadeOut : MonoBehaviour {

    [SerializeField]
    private SpriteRenderer[] snakeSprite;

    private float t, d;

    private int level;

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
        // The level comes from the direct parent's name, so that name must be an integer or
        // int.Parse throws.
        level = int.Parse (transform.parent.name);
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

            foreach (var snake in snakeSprite) {
                snake.color = new Color (snake.color.r, snake.color.g, snake.color.b, Mathf.Lerp (1f, 0f, t / d));
            }

            yield return null;
        }

        // Destroy runs only after the loop has driven every sprite's alpha to 0.
        Destroy (transform.gameObject);
    }
}
