/*
 * Slides a message label in, holds it, then slides it back out. SetMsg_ShowPopUp sets the text and
 * starts the sequence. Anim always holds the running step, first the show and then the hide that
 * the show chains into, so a new call stops whichever step is running and restarts from the start
 * position. The text fades up to 0.8 alpha while it moves.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class ErrorPopUpMsgAnimate : MonoBehaviour
{
    [SerializeField]
    RectTransform rectTransform;

    [SerializeField]
    Vector2 fromPos;
    [SerializeField]
    Vector2 toPos;

    float elapsed;
    [SerializeField]
    float duration = 0.5f;

    [SerializeField]
    float displayTime = 1.5f;

    [SerializeField]
    AnimationCurve curve;

    [SerializeField]
    TextMeshProUGUI msgText;

    [SerializeField]
    string msg;
    IEnumerator Anim;

    void Start()
    {
        msgText.text = msg;
    }

    public void ShowAnimation()
    {
        // Without this stop, a second call would leave the earlier coroutine also writing position
        // and colour.
        if (Anim != null)
            StopCoroutine(Anim);

        StartCoroutine(Anim = AnimateShow());
    }

    IEnumerator AnimateShow()
    {
        msgText.text = msg;

        elapsed = 0f;

        while (elapsed < duration)
        {

            rectTransform.anchoredPosition = Vector2.LerpUnclamped(fromPos, toPos, curve.Evaluate(elapsed / duration));

            // The alpha follows elapsed time linearly, not the curve, so the fade stays steady
            // even when the motion overshoots.
            msgText.color = new Color(msgText.color.r, msgText.color.g, msgText.color.b, Mathf.Lerp(0f, 0.8f, elapsed / duration));

            elapsed += Time.deltaTime;
            yield return null;
        }   

        msgText.color = new Color(msgText.color.r, msgText.color.g, msgText.color.b, 0.8f);
        rectTransform.anchoredPosition = toPos;
        // The hide step is stored in Anim as well, so a call during the hold stops the pending
        // hide.
        StartCoroutine(Anim = AnimateHide());
    }

    IEnumerator AnimateHide()
    {
        yield return new WaitForSeconds(displayTime);
        // This local elapsed hides the field, so the hide timer is counted apart from the show
        // timer.
        float elapsed = 0f;

        while (elapsed < duration)
        {
            msgText.color = new Color(msgText.color.r, msgText.color.g, msgText.color.b, Mathf.Lerp(0.8f, 0f, elapsed / duration));

            rectTransform.anchoredPosition = Vector2.LerpUnclamped(toPos, fromPos, curve.Evaluate(elapsed / duration));
            elapsed += Time.deltaTime;
            yield return null;
        }
    }

    public void SetMsg_ShowPopUp(string txt) {
        msg = txt;
        ShowAnimation();
    }
}
