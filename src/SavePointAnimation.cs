/*
 * Shows a save-point ring animation for one level. The object keeps itself only if its parent's
 * name, read as a number, equals the game's next save point. When the punch event fires for that
 * level, it shows five rings 0.1 seconds apart and destroys itself a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SavePointAnimation : MonoBehaviour
{
    [SerializeField]
    private GameObject[] ringObj;
    private int level;

    private void OnEnable()
    {
        // The handler is subscribed only while enabled, so a disabled or destroyed object gets no
        // punch events.
        PlayerController.OnPunched += playAnim;
    }

    private void OnDisable()
    {
        PlayerController.OnPunched -= playAnim;
    }

    private void Start()
    {
        // int.Parse throws if the parent's name is not a plain integer.
        level = int.Parse(transform.parent.name);
        if (level != GameManager.inst.nextSavePoint)
        {
            Destroy(gameObject);
        }
    }

    private void playAnim(int lvl)
    {
        if (level != lvl)
        {
            return;
        }

        StartCoroutine(PlayAnimation1());
    }

    private IEnumerator PlayAnimation1()
    {
        // ringObj must hold at least five objects.
        ringObj[0].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ringObj[1].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ringObj[2].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ringObj[3].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ringObj[4].SetActive(true);
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
        yield return null;
    }
}
