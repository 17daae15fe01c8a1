/*
 * Copies the SpriteRenderer's sprite onto the SpriteMask on the same object whenever SetSprite is
 * called.
 */
using UnityEngine;

public class SetSpriteReference : MonoBehaviour
{
    public void SetSprite()
    {
        GetComponent<SpriteMask>().sprite = GetComponent<SpriteRenderer>().sprite;

    }
}
