/*
 * Pulses one text element. StartAnimation grows it from scale 1.1 to 1.35 while fading the alpha
 * to half, then shrinks it back and restores the alpha over a time 0.1 seconds shorter. Disabling
 * resets scale and alpha at once.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TextScaleUpDown : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI textColor;

    private int index;
    /// <summary>
    /// t and d are fields shared by both phases, so starting a new pulse midway also resets the
    /// progress of the one already running.
    /// </summary>
    private float t;
    private float d;
    private void OnDisable()
    {
        // This restores the resting size and full alpha that a pulse cut off by disabling would
        // otherwise leave.
        transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        textColor.color = new Color(textColor.color.r, textColor.color.g, textColor.color.b, 1);
    }

    public void StartAnimation(float duration)
    {
        StartCoroutine(ScaleUp(transform, duration));
    }

    private IEnumerator ScaleUp(Transform obj, float duration)
    {
        t = 0;
        d = duration;
        while (t < d)
        {
            t += Time.deltaTime;
            obj.localScale = Vector2.Lerp(new Vector2(1.1f, 1.1f), new Vector2(1.35f, 1.35f), t / d);
            textColor.color = new Color(textColor.color.r, textColor.color.g, textColor.color.b, Mathf.Lerp(1, 0.5f, t / d));
            yield return null;
        }
        StartCoroutine(ScaleDown(obj, duration));
    }

    private IEnumerator ScaleDown(Transform obj, float duration)
    {
        t = 0;
        // For example, a duration of 0.5 gives 0.5 seconds up and 0.4 seconds down. A duration of
        // 0.1 or less skips the shrink phase and leaves the text enlarged.
        d = duration- 0.1f;
        while (t < d)
        {
            t += Time.deltaTime;
            obj.localScale = Vector2.Lerp(new Vector2(1.35f, 1.35f), new Vector2(1.1f, 1.1f), t / d);
            textColor.color = new Color(textColor.color.r, textColor.color.g, textColor.color.b, Mathf.Lerp(0.5f, 1, t / d));
            yield return null;

        }
    }
}
