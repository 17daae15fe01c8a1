/*
 * Animates a line when Space is pressed. A looping coroutine scrolls the material's texture offset
 * and cross-fades the line's start and end alpha over d seconds, then reverses the fade for the
 * next cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotateMove : MonoBehaviour
{
    [SerializeField]
    private LineRenderer line;
    [SerializeField]
    private Material material;
    [SerializeField]
    private float speed;
    /// <summary>
    /// Length of one fade cycle in seconds, and the limit that timer counts up to.
    /// </summary>
    [SerializeField]
    private float d;
    private float timer;
    /// <summary>
    /// Decides which end fades out during the current cycle; it flips after every cycle.
    /// </summary>
    private bool isOn;
    private IEnumerator move;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Each press restarts the one loop instead of adding another beside it.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (move != null)
            {
                StopCoroutine(move);
            }
            StartCoroutine(move = MovePlayer());
        }
    }

    IEnumerator MovePlayer()
    {
        while (true)
        {
            timer = 0;
            while (timer < d)
            {
                // The offset x runs from 0 toward -d*speed in each cycle. For example, speed 2 and
                // d 1.5 end near -3, then jump back to 0 when timer resets.
                material.mainTextureOffset = new Vector2(-(timer) * speed, 1);
                timer += Time.deltaTime;
                // timer has already moved forward here, so the last frame's timer/d can pass 1;
                // Mathf.Lerp clamps it so the alpha stays between 0 and 1.
                if (isOn)
                {
                    // When isOn is true, the start alpha fades from 1 to 0 while the end alpha
                    // fades in, keeping each colour's RGB.
                    line.startColor = new Color(line.startColor.r, line.startColor.g, line.startColor.b, Mathf.Lerp(1, 0, timer / d));
                    line.endColor = new Color(line.endColor.r, line.endColor.g, line.endColor.b, Mathf.Lerp(0, 1, timer / d));
                }
                else
                {
                    line.startColor = new Color(line.startColor.r, line.startColor.g, line.startColor.b, Mathf.Lerp(0, 1, timer / d));
                    line.endColor = new Color(line.endColor.r, line.endColor.g, line.endColor.b, Mathf.Lerp(1, 0, timer / d));
                }
                yield return null;
            }
            timer = 0;
            // Flipping isOn reverses the fade, so the next cycle undoes the one that just ended.
            isOn = !isOn;
        }

    }
}
