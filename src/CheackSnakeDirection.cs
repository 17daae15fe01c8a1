/*
 * Keeps one snake's sprite and eyes facing the way its obstacle spins, and turns off its collider
 * when that level is punched. Direction events are matched against the parent's name, while punch
 * events are compared with the grandparent's name parsed in Start.
 */
using UnityEngine;

public class CheackSnakeDirection : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer snakeSpriteRendere;
    [SerializeField]
    private GameObject SnakeLeftEye;
    [SerializeField]
    private GameObject SnakeRightEye;
    [SerializeField]
    private EdgeCollider2D edgeCollider2D;
    int lvl;

    private void OnEnable()
    {
        RotationBehaviour.OnChangeDirection += DirectionChange;
        PlayerController.OnPunched += DestroyCollider;
    }
    private void OnDisable()
    {
        RotationBehaviour.OnChangeDirection -= DirectionChange;
        PlayerController.OnPunched -= DestroyCollider;
    }

    // Start is called before the first frame update
    void Start()
    {
        // int.Parse throws if the grandparent's name is not a plain integer.
        lvl = int.Parse(transform.parent.parent.name);
    }
    void DirectionChange(int level, float speed)
    {
        if (transform.parent.name != level.ToString())
            return;
      
        
        // A negative speed shows the unflipped sprite with the left eye. Zero or a positive speed
        // flips the sprite and shows the right eye.
        if (speed < 0)
        {
            snakeSpriteRendere.flipX = false;
            SnakeRightEye.SetActive(false);
            SnakeLeftEye.SetActive(true);
        }
        else
        {
            snakeSpriteRendere.flipX = true;
            SnakeLeftEye.SetActive(false);
            SnakeRightEye.SetActive(true);
        }
    }

    void DestroyCollider(int lvl2)
    {
        if (lvl2 != lvl)
            return;
        edgeCollider2D.enabled = false;
    }
   
}
