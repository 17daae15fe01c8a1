/*
 * Sweeps a shine sprite from local (0, 0.45) to endPos, jumping back to the start for each new
 * four-second sweep. A cross-snake speed event for its level, read from the great-grandparent's
 * name, shortens every later sweep to two seconds.
 */
using System.Collections;
using UnityEngine;

public class SnakeShaineEffect : MonoBehaviour
{
    private Vector2 startPos;
    [SerializeField]
    private Vector2 endPos;
    static private float _tempD;

    private float duration;
    private float elapsed;

    private void OnEnable()
    {
        GameManager.OnSetCrossSnakeSpeed += SetSpeed;
    }
    private void OnDisable()
    {
        GameManager.OnSetCrossSnakeSpeed -= SetSpeed;
    }
    // Start is called before the first frame update
    void Start()
    {
        duration = 4;
        startPos = new Vector2(0, .45f);
        StartCoroutine(PlayShaine());
    }

    IEnumerator PlayShaine()
    {
        while (true)
        {
            elapsed = 0;
            while (elapsed < duration)
            {
                elapsed += Time.deltaTime;
                transform.localPosition = Vector2.Lerp(startPos, endPos, elapsed / duration);
                yield return null;
            }
        }
    }

    void SetSpeed(int lvl, float speed)
    {
        if (int.Parse(transform.parent.parent.parent.name)!= lvl)
            return;
        // The loop rereads duration each frame, so a running sweep jumps ahead. For example, one
        // second into a four-second sweep, the sprite goes from a quarter of the way to halfway.
        duration = 2;
    }
}
