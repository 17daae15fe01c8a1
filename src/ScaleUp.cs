/*
 * Plays a grow-and-fade exit for a snake when its level is punched. It removes the collider and
 * hides the shine sprites and sprite masks. Over one second it then scales from 1 to 2 while
 * fading the body and eye sprites to transparent, and finally destroys itself. The level comes
 * from the parent's name, and objects on levels divisible by 25 destroy themselves in Start.
 */
using System.Collections;
using UnityEngine;

public class ScaleUp : MonoBehaviour
{
    [SerializeField]
    private SpriteMask[] spriteMask;
    private int level;
    [SerializeField]
    private SetSnakeSpriteAndColor ssc;
    float duration;
    float timer;
    private void OnEnable()
    {
        PlayerController.OnPunched += ScaleUp_FadeOut;
    }
    private void OnDisable()
    {
        PlayerController.OnPunched -= ScaleUp_FadeOut;
    }
    // Start is called before the first frame update
    void Start()
    {
        level = int.Parse(transform.parent.name);
        // Levels 0, 25 and 50 all match.
        if (level % 25 == 0)
        {
            Destroy(gameObject);
        }
    }

    void ScaleUp_FadeOut(int lvl)
    {
        if (lvl != level)
            return;
        // The coroutine is started by name, so the string must match the method name exactly.
        StartCoroutine("StartScaleUp");
    }
    IEnumerator StartScaleUp()
    {
        Destroy(GetComponent<EdgeCollider2D>());
        duration = 1;
        timer = 0;
        foreach(var i in ssc.shaineSprite)
        {
            i.gameObject.SetActive(false);
        }
        foreach (var i in spriteMask)
        {
            i.enabled = false;
        }
        while (timer < duration)
        {
            timer += Time.deltaTime;
            // The scale always runs from one, whatever it was before. For example, at timer 0.5 it
            // is 1.5 on both axes.
            transform.localScale =Vector2.Lerp(Vector2.one, new Vector2(2,2) ,timer/duration);
            foreach (var i in ssc.snakeSprite)
            {
                i.color = new Color(i.color.r, i.color.g, i.color.b, Mathf.Lerp(1, 0, timer / duration));
            }
            foreach (var i in ssc.snakeEyesSprite)
            {
                i.color = new Color(i.color.r, i.color.g, i.color.b, Mathf.Lerp(1, 0, timer / duration));
            }
            yield return null;
        }
        
        Destroy(gameObject);
    }
}
