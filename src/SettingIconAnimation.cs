/*
 * Spins this object around its z axis for as long as GameManager stays in the state set in the
 * inspector. The spin starts on OnPlayAnimation only if the game is already in that state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SettingIconAnimation : MonoBehaviour
{
    IEnumerator iconRotate;

    [SerializeField]
    GameState gs;

    [SerializeField]
    float speed = 0.4f;

    void OnEnable()
    {
        GameManager.OnPlayAnimation += ShowAnimation;
    }

    void OnDisable()
    {
        GameManager.OnPlayAnimation -= ShowAnimation;
    }

    void Start()
    {
    }

    public void ShowAnimation()
    {
        if (gs != GameManager.inst.gameState)
            return;

        StartCoroutine(AnimateShow());
    }

    public IEnumerator AnimateShow()
    {
        // The state is checked every frame, so leaving the state stops the rotation where it
        // stands.
        while (gs == GameManager.inst.gameState)
        {
            // speed is in degrees per second, so the default 0.4 turns the object very slowly.
            transform.Rotate(0f, 0f, Time.deltaTime * speed);
            yield return null;
        }
    }
}
