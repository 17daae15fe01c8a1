/*
 * Shows the level number taken from the parent object's name. The text appears when a punch
 * reports the next level and hides when a punch reports this level. For example, on a parent named
 * 12, a punch at 13 shows it and a punch at 12 hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DisplayLevelNo : MonoBehaviour
{
    [SerializeField]
    TextMeshPro levelNo;
    int level;
    private void OnEnable()
    {
        PlayerController.OnPunched += DisplayLevel;
    }
    private void OnDisable()
    {
        PlayerController.OnPunched -= DisplayLevel;
    }

    // Start is called before the first frame update
    void Start()
    {
        levelNo.text = transform.parent.name;
        // int.Parse throws unless the parent's name is a plain integer.
        level = int.Parse(transform.parent.name);
    }

    void DisplayLevel(int lvl)
    {
        if (level + 1 == lvl)
            levelNo.enabled = true;
        if (level == lvl)
            levelNo.enabled = false;
    }
}
