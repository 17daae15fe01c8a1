/*
 * Fades the game background to a new random sprite. A new index is picked at start and on every
 * game-over event. That index, kept in val, also picks the pop-up tint, so popUpColor needs as
 * many entries as background and popUpBG needs at least four. The fade-out coroutine then starts
 * the fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BackgroundManager : MonoBehaviour
{
    [SerializeField]
    Sprite[] background;
    [SerializeField]
    Image[] gameBackground, popUpBG;
    [SerializeField]
    Color[] popUpColor;
    [SerializeField]
    float duaration;
    int val, preVal;
    float timer;

    private void OnEnable()
    {
        GameManager.OnGameOver += SetNewBackground;
    }
    private void OnDisable()
    {
        GameManager.OnGameOver -= SetNewBackground;
    }

    // Start is called before the first frame update
    void Start()
    {
        SetNewBackground();
    }

    public void SetNewBackground()
    {
        // Picks again until the index differs from the previous one. With a single sprite the loop
        // exits at once. Because preVal starts at 0, the first pick skips index 0 when there are
        // several sprites.
        do
        {
            val = Random.Range(0, background.Length);
        } while (val == preVal && background.Length > 1);
        preVal = val;
        StartCoroutine(FadeOutBackground());
    }
    IEnumerator FadeOutBackground()
    {
        timer = 0;
        // The RGB values come from the chosen colour, and alpha alternates 0.5, 1, 0.5, 1 across
        // the four pop-up images.
        popUpBG[0].color = new Vector4(popUpColor[val].r, popUpColor[val].g, popUpColor[val].b, 0.5f);
        popUpBG[1].color = new Vector4(popUpColor[val].r, popUpColor[val].g, popUpColor[val].b, 1f);
        popUpBG[2].color = new Vector4(popUpColor[val].r, popUpColor[val].g, popUpColor[val].b, 0.5f);
        popUpBG[3].color = new Vector4(popUpColor[val].r, popUpColor[val].g, popUpColor[val].b, 1f);

        while (timer < duaration)
        {
            timer += Time.deltaTime;

            // normal BG with fade out..
            foreach (var item in gameBackground)
            {
                // Alpha falls from 1 to 0.1 as timer goes from 0 to duaration. At half of
                // duaration it is 0.55.
                item.color = new Vector4(item.color.r, item.color.g, item.color.b, Mathf.Lerp(1, 0.1f, timer / duaration));
            }
            yield return null;
        }
        StartCoroutine(FadeInBackground());
    }
    IEnumerator FadeInBackground()
    {
        timer = 0;
        foreach (var item in gameBackground)
        {
            // The sprite is swapped only after the fade-out has finished, while the images are at
            // their faintest.
            item.sprite = background[val];
        }
        while (timer < duaration)
        {
            timer += Time.deltaTime;
            foreach (var item in gameBackground)
            {
                item.color = new Vector4(item.color.r, item.color.g, item.color.b, Mathf.Lerp(0.1f, 1, timer / duaration));
            }

            yield return null;
        }
    }


}
