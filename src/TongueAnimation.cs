/*
 * Loops a tongue flick. After a one-second pause, the tongue slides from y 0.108 to 0.2 over 0.2
 * seconds with a light shake and shakes harder at full reach. It then slides back down and waits a
 * second before starting over.
 */
using System.Collections;
using UnityEngine;

public class TongueAnimation : MonoBehaviour
{
    float duration;
    float elapsed;
    // Start is called before the first frame update
    void Start()
    {
        transform.localPosition = new Vector2(0, .108f);
        StartCoroutine(PlayAnim());
    }

    IEnumerator PlayAnim()
    {
        elapsed = 0;
        duration = .2f;
        yield return new WaitForSeconds(1);
        iTween.ShakeRotation(gameObject, new Vector3(0, 0, 5), duration);
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            transform.localPosition = Vector2.Lerp(new Vector2(0, .108f), new Vector2(0, .2f), elapsed / duration);
            yield return null;
        }
        elapsed = 0;
        iTween.ShakeRotation(gameObject, new Vector3(0, 0, 10), .3f);
        // The 0.31-second wait just covers the 0.3-second shake before the slide back begins.
        yield return new WaitForSeconds(.31f);
        iTween.ShakeRotation(gameObject, new Vector3(0, 0, 5), duration);
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            transform.localPosition = Vector2.Lerp(new Vector2(0, .2f), new Vector2(0, .108f), elapsed / duration);
            yield return null;
        }
        yield return new WaitForSeconds(1);
        // The new coroutine runs until its first one-second wait, then this one ends, so only one
        // loop is active at a time.
        StartCoroutine(PlayAnim());
    }
}
