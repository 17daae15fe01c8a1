/*
 * Shows a helmet on its holder and removes it either at once or with a split-and-fade effect.
 * StartHelmateLife waits while the helmet power stays current and the power-up duration has not
 * run out. FadeOut moves the helmet under the runtime container and plays RemoveHelmate, which
 * destroys it after half a second. removeHalmate marks that the fade has begun, so the lifetime
 * coroutine leaves destruction to it.
 */
using System.Collections;
using UnityEngine;

public class HelmateAnimation : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer[] helmateImg;
    [SerializeField]
    private SpriteRenderer[] helmateWhiteImg;
    IEnumerator removeHalmate;
    float timer;
    float duration;
    Vector2[] helmateLeft;
    Vector2[] helmateRight;
    float t, d;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(StartHelmateLife());
    }
    public void FadeOut()
    {
        print("Fade Out");
        // SetParent keeps the world position by default, so the helmet no longer follows its
        // former parent during the fade.
        this.transform.SetParent(GameManager.inst.runTimeObject.transform);
        StartCoroutine(removeHalmate= RemoveHelmate());
    }
    IEnumerator RemoveHelmate()
    {
        duration = .5f;
        timer = 0;
        // Start positions are captured once so each Lerp runs linearly from a fixed origin.
        // Lerping from the current position would ease out instead.
        helmateLeft = new Vector2[] { helmateImg[0].transform.localPosition, helmateWhiteImg[0].transform.localPosition };
        helmateRight = new Vector2[] { helmateImg[1].transform.localPosition, helmateWhiteImg[1].transform.localPosition };
        while (timer < duration)
        {
            timer += Time.deltaTime;
            // Index 0 is the left half and moves to x = -0.5; index 1 is the right half and moves
            // to x = +0.5. Each slides from where it stood and keeps its y.
            helmateImg[0].transform.localPosition = Vector2.Lerp(helmateLeft[0], new Vector2(-.5f, helmateLeft[0].y), timer / duration);
            helmateWhiteImg[0].transform.localPosition = Vector2.Lerp(helmateLeft[1],new Vector2(-.5f,helmateLeft[1].y),timer/duration);
            helmateImg[1].transform.localPosition = Vector2.Lerp(helmateRight[0], new Vector2(.5f, helmateRight[0].y), timer / duration);
            helmateWhiteImg[1].transform.localPosition = Vector2.Lerp(helmateRight[1], new Vector2(.5f, helmateRight[1].y), timer/duration);
            foreach (var i in helmateImg)
            {
                // Coloured halves fade from alpha 1 to 0 while white halves rise from 0 to 1. For
                // example, at timer 0.25 of 0.5 both sit at 0.5.
                i.color = new Color(i.color.r, i.color.g, i.color.b,Mathf.Lerp(1,0,timer / duration));
            }
            foreach (var h in helmateWhiteImg)
            {
                h.color = new Color(h.color.r, h.color.g, h.color.b, Mathf.Lerp( 0,1,timer / duration));
            }
            yield return null;
        }
        // Lerp clamps its fraction, so a last frame that pushes timer past duration still ends
        // exactly on the targets.
        Destroy(gameObject);
    }
    IEnumerator StartHelmateLife()
    {
        t = 0;
        d = PowerUpHandler.inst.PowerUpDuration;
        while (t<d && PowerUpHandler.inst.currentPower== PowerUpName.Helmet)
        {
            t += Time.deltaTime;
            yield return null;
        }
        // Once FadeOut has started, RemoveHelmate owns the destruction. Destroying here would cut
        // the fade short.
        if (removeHalmate == null)
        {
            Destroy(gameObject);
        }
    }
}
