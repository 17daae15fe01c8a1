/*
 * Loops one of two idle animations on a power-up icon, chosen by isShakeAnim each time the object
 * is enabled. The shake loop waits, grows the icon by 0.3 on both axes, shakes its rotation
 * through iTween, then shrinks back to the scale stored in Start. The blink loop pulses the scale
 * between 0.8 and 0.5 while fading a sprite out and back in.
 */
using System.Collections;
using UnityEngine;

public class PowerUpBlinkAnimation : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer blinkImg;
    [SerializeField]
    private AnimationCurve curveFadeOut;
    [SerializeField]
    private AnimationCurve curveFadeIn;
    [SerializeField]
    private bool isShakeAnim;

    IEnumerator blink;
    float timer;
    float duration;
    float d;
    Vector2 initScale;
    private IEnumerator ShakeAnimation()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.5f);
            timer = 0;
            d = .2f;
            while (timer < d)
            {
                timer += Time.deltaTime;
                // timer can pass d on the last frame, and the curve is evaluated at that fraction,
                // so the exact end scale depends on how the curve behaves past 1.
                transform.localScale = Vector2.Lerp(initScale, new Vector2(initScale.x + .3f, initScale.y + .3f), curveFadeOut.Evaluate(timer / d));
                yield return null;
            }
            iTween.ShakeRotation(gameObject, new Vector3(0, 0, 10), .5f);
            // The half-second wait matches the shake length, so shrinking begins after the shake
            // ends.
            yield return new WaitForSeconds(.5f);
            timer = 0;
            while (timer < d)
            {
                timer += Time.deltaTime;
                // The shrink also evaluates curveFadeOut, so it follows the same curve shape as
                // the growth.
                transform.localScale = Vector2.Lerp(new Vector2(initScale.x + .3f, initScale.y + .3f), initScale, curveFadeOut.Evaluate(timer / d));
                yield return null;
            }
        }
    }
    private void OnEnable()
    {
        if (isShakeAnim)
        {
            // OnEnable runs before Start, but the shake first reads initScale only after a
            // 1.5-second wait, by which time Start has stored it.
            StartCoroutine(ShakeAnimation());
           
        }
        else
        {
            StartCoroutine(blink = Blink());
        }
    }
    /// <summary>
    /// Captures the resting scale once, so a cycle cut off while grown never becomes the new base.
    /// </summary>
    private void Start()
    {
        initScale = transform.localScale;
    }

    IEnumerator Blink()
    {
        while (true)
        {
            timer = 0;
            d = .4f;
            while (timer < d)
            {
                timer += Time.deltaTime;
                // Scale eases along the curves while alpha moves linearly with timer / d. At the
                // midpoint alpha is 0.5 whatever the curve returns.
                transform.localScale = Vector2.Lerp(new Vector2(.8f, .8f), new Vector2(.5f, .5f), curveFadeOut.Evaluate(timer / d));
                blinkImg.color = new Color(blinkImg.color.r, blinkImg.color.g, blinkImg.color.b, Mathf.Lerp(1, 0, timer / d));
                yield return null;
            }
            timer = 0;
            while (timer < d)
            {
                timer += Time.deltaTime;
                transform.localScale = Vector2.Lerp(new Vector2(.5f, .5f), new Vector2(.8f, .8f), curveFadeIn.Evaluate(timer / d));
                blinkImg.color = new Color(blinkImg.color.r, blinkImg.color.g, blinkImg.color.b, Mathf.Lerp(0, 1, timer / d));
                yield return null;
            }
            // One blink cycle lasts about 1.3 seconds: 0.4 out, 0.4 in and a 0.5 pause.
            yield return new WaitForSeconds(.5f);
        }
        
    }
}
