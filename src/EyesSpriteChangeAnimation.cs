/*
 * Blinks a character by swapping its sprite to the closed-eye image for 0.2 seconds, then back to
 * open for a random 2 to 3.5 seconds, looping while enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EyesSpriteChangeAnimation : MonoBehaviour
{
    [SerializeField] Sprite eyeOpen;
    [SerializeField] Sprite eyeClose;
    [SerializeField] SpriteRenderer Character;
    float duration;
    IEnumerator blink;

    private void OnEnable()
    {
        StratBlink();
    }
    void Start()
    {

    }
    void StratBlink()
    {
        // Stopping the old loop first keeps re-enabling from running two at once.
        if (blink != null)
        {
            StopCoroutine(blink);
        }
        StartCoroutine(blink = Blink());
    }
    IEnumerator Blink()
    {
        duration = 0.2f;
        while (true)
        {
            Character.sprite = eyeClose;
            yield return new WaitForSeconds(duration);
            Character.sprite = eyeOpen;
            yield return new WaitForSeconds(Random.Range(2f, 3.5f));
        }
    }
}
