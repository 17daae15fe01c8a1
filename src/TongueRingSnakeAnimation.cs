/*
 * Loops a ring-snake tongue from each enable. After a short random delay, start1 slides the tongue
 * out over 0.3 seconds and starts Start2, which wiggles the rotation left and right. It then
 * waits, slides the tongue back in and pauses a second before repeating. The two coroutines share
 * the isleft flag and the timer field.
 */
using System.Collections;
using UnityEngine;

public class TongueRingSnakeAnimation : MonoBehaviour
{
    float t, d, timer;
    bool isleft;
    float startPos, endPos;
    private void OnEnable()
    {
        isleft = true;
        StartCoroutine(start1());
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    IEnumerator start1()
    {
        yield return new WaitForSeconds(Random.Range(.02f, .2f));
        t = 0;
        d = .3f;
        while(t< d)
        {
            t += Time.deltaTime;
            transform.localPosition = Vector2.Lerp(new Vector2(0, 0), new Vector2(0,.089f), t/d);
            yield return null;
        }
        // The wiggle runs alongside this coroutine, with its own t and d.
        StartCoroutine(Start2());
        yield return new WaitForSeconds(1.35f);
        t = 0;
        d = .3f;
        while (t < d)
        {
            t += Time.deltaTime;
            transform.localPosition = Vector2.Lerp(new Vector2(0,.089f), new Vector2(0, 0), t / d);
            yield return null;
        }
        yield return new WaitForSeconds(1);
        // Each round starts a fresh coroutine and the current one then finishes, so the rounds do
        // not pile up.
        StartCoroutine(start1());
    }
    IEnumerator Start2()
    {
        float t, d;
        timer = 0;
        d = .1f;
        do
        {
            // DeltaAngle maps the 0 to 360 euler angle into -180 to 180, so a tilt of 350 degrees
            // lerps from -10 rather than from 350.
            startPos = Mathf.DeltaAngle(0, transform.localRotation.eulerAngles.z);
            t = 0;
            if (isleft)
            {
                while (t < d)
                {
                    timer += Time.deltaTime;
                    t += Time.deltaTime;
                    transform.localRotation = Quaternion.Euler(0,0, Mathf.Lerp(startPos, 10, t / d));
                    yield return null;
                }
            }
            else
            {
                while (t < d)
                {
                    timer += Time.deltaTime;
                    t += Time.deltaTime;
                    transform.localRotation = Quaternion.Euler(0, 0, Mathf.Lerp(startPos, -10, t / d));
                    yield return null;
                }
            }
            // isleft is reset only in OnEnable, so the next wiggle starts in whichever direction
            // the last swing left pending.
            isleft = !isleft;
        } while (timer < 1);
        startPos = Mathf.DeltaAngle(0, transform.localRotation.eulerAngles.z);
        t = 0;
        // The closing 0.3-second return to 0 degrees brings the whole wiggle to about 1.3 seconds,
        // inside start1's 1.35-second wait before the tongue retracts.
        d = .3f;
        while (t < d)
        {
            timer += Time.deltaTime;
            t += Time.deltaTime;
            transform.localRotation = Quaternion.Euler(0, 0, Mathf.Lerp(startPos, 0, t / d));
            yield return null;
        }
    }
}
