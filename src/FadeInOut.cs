/*
 * Fades a CanvasGroup from fully visible to invisible over 0.2 seconds. It then waits 0.4 seconds
 * and sets the alpha back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeInOut : MonoBehaviour
{
    [SerializeField]
    public CanvasGroup canvasGroup;
    float timer;
    float duration;

    void Start()
    {
    }

    public void FadeOut()
    {
        StartCoroutine(StartFadeOut());
    }

    IEnumerator StartFadeOut()
    {
        duration = 0.2f;
        timer = 0f;
        while (timer < duration)
        {
            // The timer is advanced before the lerp, and Mathf.Lerp clamps t, so the final frame
            // reaches alpha 0.
            timer += Time.deltaTime;
            canvasGroup.alpha = Mathf.Lerp(1f, 0f, timer / duration);
            yield return null;
        }

        yield return new WaitForSeconds(0.4f);
        canvasGroup.alpha = 1f;
    }
}
