/*
 * Plays a tap-to-start text wave each time the game manager raises its play-animation event. If
 * the game is in the configured state, it waits one second. It then starts ten letter animations
 * 0.2 seconds apart with shrinking durations. The wave repeats while that state holds, and a new
 * event stops the running wave first.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TapToStartAnimation : MonoBehaviour
{
    [SerializeField] private TextScaleUpDown[] textAnim;
    [SerializeField] private GameState gs;

    private IEnumerator PlayAnim;
    private int index;
    private float t;
    private float d;
    private float wait = 0.2f;

    private void OnEnable()
    {
        GameManager.OnPlayAnimation += PlayAnimation;
    }

    private void OnDisable()
    {
        GameManager.OnPlayAnimation -= PlayAnimation;
    }

    private void PlayAnimation()
    {
        if(PlayAnim != null)
        {
            // PlayAnim always holds the latest pass because each pass stores its successor, so
            // this stops the wave that is currently running.
            StopCoroutine(PlayAnim);
        }

        StartCoroutine(PlayAnim = StartScale());
    }

    private IEnumerator StartScale()
    {

        // The state is checked only at the start of each pass, so a pass that has begun runs to
        // the end even if the state changes.
        if(gs == GameManager.inst.gameState)
        {
        yield return new WaitForSeconds(1);
        // textAnim must hold at least ten entries; durations fall from 0.50 to 0.26 seconds.
        textAnim[0].StartAnimation(0.50f);
        yield return new WaitForSeconds(wait);
        textAnim[1].StartAnimation(0.48f);
        yield return new WaitForSeconds(wait);
        textAnim[2].StartAnimation(0.46f);
        yield return new WaitForSeconds(wait);
        textAnim[3].StartAnimation(0.44f);
        yield return new WaitForSeconds(wait);
        textAnim[4].StartAnimation(0.42f);
        yield return new WaitForSeconds(wait);
        textAnim[5].StartAnimation(0.40f);
        yield return new WaitForSeconds(wait);
        textAnim[6].StartAnimation(0.37f);
        yield return new WaitForSeconds(wait);
        textAnim[7].StartAnimation(0.34f);
        yield return new WaitForSeconds(wait);
        textAnim[8].StartAnimation(0.30f);
        yield return new WaitForSeconds(wait);
        textAnim[9].StartAnimation(0.26f);

        // Starting itself again and storing the new enumerator lets PlayAnimation stop the newest
        // pass. Once the state stops matching, the next pass ends at once.
        StartCoroutine(PlayAnim = StartScale());
        }
    }


}
