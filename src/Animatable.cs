using UnityEngine;
using System.Collections;

/// <summary>
/// Slides a UI panel in when its game state's animation set plays, and back out on HideAnimation.
/// </summary>
public class Animatable : MonoBehaviour
{
    [SerializeField]
    RectTransform rectTransform;
    [SerializeField]
    Vector2 fromPos;
    [SerializeField]
    Vector2 toPos;
    [SerializeField]
    AnimationCurve curve;
    [SerializeField]
    GameState gs;
    [SerializeField]
    float duration = 0.4f;

    void OnEnable()
    {
        GameManager.OnPlayAnimation += ShowAnimation;
    }

    void OnDisable()
    {
        GameManager.OnPlayAnimation -= ShowAnimation;
    }

    public void ShowAnimation()
    {
        if (gs != GameManager.inst.gameState)
            return;

        // Registered so the next state change hides this panel.
        GameManager.inst.UiAnim.Add(this);
        StartCoroutine(Slide(fromPos, toPos));
    }

    public void HideAnimation()
    {
        if (gameObject.activeInHierarchy)
            StartCoroutine(Slide(toPos, fromPos));
    }

    IEnumerator Slide(Vector2 from, Vector2 to)
    {
        float elapsed = 0f;
        while (elapsed < duration)
        {
            rectTransform.anchoredPosition = Vector2.LerpUnclamped(from, to, curve.Evaluate(elapsed / duration));
            elapsed += Time.deltaTime;
            yield return null;
        }
        rectTransform.anchoredPosition = to;
    }
}
