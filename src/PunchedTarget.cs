/*
 * Reacts to punch events for the level number in its own name by recording it as the player's
 * current level and firing the punch animation.
 */
using UnityEngine;

public class PunchedTarget : MonoBehaviour
{
    [SerializeField]
    private Animator anim;

    private int level;

    private void OnEnable()
    {
        PlayerController.OnPunched += Punched;
    }
    private void OnDisable()
    {
        PlayerController.OnPunched -= Punched;
    }
    // Start is called before the first frame update
    void Start()
    {
        level = int.Parse(name);
    }

    void Punched(int lvl)
    {
        // For example, a target named 3 is destroyed when level 8 is punched.
        if (lvl == level+5)
            Destroy(gameObject);

        if (lvl != level)
            return;
        PlayerController.inst.CurLevel = level;
        anim.SetTrigger("OnPunche");
    }
}
