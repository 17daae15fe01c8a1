using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EyeBlink : MonoBehaviour
{
    [SerializeField] SpriteRenderer blinkImg;

    IEnumerator blink;
    Vector2 initScale;
    float timer;
    float duration;
    float d;

    /// <summary>
    /// Stops the previous loop first, so re-enabling never runs two at once, and puts back the
    /// scale it started from, in case it was disabled mid-blink.
    /// </summary>
    private void OnEnable()
    {
        if (blink != null)
        {
            StopCoroutine(blink);
            transform.localScale = initScale;
        }
        StartCoroutine(blink = Blink());
    }
    void Start()
    {
    }
    /// <summary>
    /// One cycle is a 0.3 s shrink to zero, a 0.3 s regrow and a 2 s pause, about 2.6 s in all.
    /// </summary>
    IEnumerator Blink()
    {
        initScale = transform.localScale;
        while (true)
        {
            timer = 0f;
            d = 0.3f;
            while (timer < d)
            {
                timer += Time.deltaTime;
                transform.localScale = Vector2.Lerp(initScale, Vector2.zero, timer / d);
                yield return null;
            }
            timer = 0f;
            while (timer < d)
            {
                timer += Time.deltaTime;
                transform.localScale = Vector2.Lerp(Vector2.zero, initScale, timer / d);
                yield return null;
            }
            yield return new WaitForSeconds(2f);
        }
    }
}
