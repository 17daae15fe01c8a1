/*
 * Plays a scale pop on an object whenever GameManager raises OnPlayAnimation while the game is in
 * the state set in the inspector. The handler is subscribed only while the component is enabled.
 * Awake takes the object's starting x and y scale as the resting size, and the show coroutine runs
 * the curve from that size plus the offsets back to it. The hide coroutine runs the same curve
 * from the resting size towards zero.
 */
using UnityEngine;
using System.Collections;

public class AnimatableScaleUpDown : MonoBehaviour
{
    [SerializeField]
    Transform objTransform;

    Vector2 initPos;
    Vector2 toPos;
    Vector2 fromPos;
    [SerializeField]
    float xOffset;
    [SerializeField]
    float yOffset;

    [SerializeField]
    AnimationCurve curve;

    [SerializeField]
    GameState gs;
    [SerializeField]
    float duration = 0.4f;
    float durationMux = 1f;

    void OnEnable()
    {
        GameManager.OnPlayAnimation += ShowAnimation;
    }

    void OnDisable()
    {
        GameManager.OnPlayAnimation -= ShowAnimation;
    }

    void Awake()
    {
        CacheComponents();
        duration *= durationMux;
    }

    void CacheComponents()
    {
        // Only the x and y scale are kept here; writing a Vector2 back into localScale later sets
        // z to 0.
        initPos = objTransform.localScale;
        toPos = initPos;
        // For example, a resting scale of (1, 1) with both offsets at 0.5 gives a start size of
        // (1.5, 1.5).
        fromPos = new Vector2(initPos.x + xOffset, initPos.y + yOffset);
    }

    void Start() {
    }

    public void ShowAnimation()
    {
        // States other than the one set in the inspector are ignored, so one event can drive
        // several objects each tied to its own screen.
        if (gs != GameManager.inst.gameState)
            return;

        StartCoroutine(AnimateShow());
    }

    public IEnumerator AnimateShow()
    {
        float elapsed = 0f;

        while (elapsed < duration)
        {

            // LerpUnclamped lets curve values above 1 or below 0 overshoot the resting size, which
            // produces a bounce.
            objTransform.localScale = Vector2.LerpUnclamped(fromPos, toPos, curve.Evaluate(elapsed / duration));

            elapsed += Time.deltaTime;
            yield return null;
        }


        // The loop's last sample is taken before elapsed reaches duration, so the scale is set to
        // its exact resting value here.
        objTransform.localScale = toPos;
        yield return null;
    }

    public void HideAnimation()
    {
        StartCoroutine(AnimateHide());
    }

    public IEnumerator AnimateHide()
    {
        float elapsed = 0f;

        while (elapsed < duration)
        {

            objTransform.localScale = Vector2.LerpUnclamped(toPos, Vector2.zero, curve.Evaluate(elapsed / duration));

            elapsed += Time.deltaTime;
            yield return null;
        }

        yield return null;
    }
}
