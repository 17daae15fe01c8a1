/*
 * Orbits a shine sprite around a centre point by a fixed angle every frame, with the orbit's sign
 * set opposite to the obstacle's spin. Start reads the centre's current rotationSpeed, so the
 * direction is right before any change event arrives.
 */
using System.Collections;
using UnityEngine;

public class RingSnakeShaineEffect : MonoBehaviour
{
    [SerializeField]
    private Transform middelPoint;
    [SerializeField]
    private float speed;
    int level;
    private void OnEnable()
    {
        RotationBehaviour.OnChangeDirection += DirectionChange;
    }
    private void OnDisable()
    {
        RotationBehaviour.OnChangeDirection -= DirectionChange;
    }
    // Start is called before the first frame update
    void Start()
    {
        level = int.Parse(transform.parent.parent.name);
        // GetComponent returns null if the centre has no RotationBehaviour yet, and reading
        // rotationSpeed would then throw.
        DirectionChange(level, middelPoint.GetComponent<RotationBehaviour>().rotationSpeed);
        StartCoroutine(StartRotate());
    }
    IEnumerator StartRotate()
    {
        while (true)
        {
            transform.RotateAround(middelPoint.transform.position, Vector3.forward, speed);
            yield return null;
        }
    }


   
    void DirectionChange(int lvl,float s)
    {
        if (transform.parent.parent.name != lvl.ToString())
            return;
       
        // Only the sign changes. The step size stays as serialized, so a speed of -0.2 gives a
        // step of +|speed|.
        if (s < 0)
        {
            speed = Mathf.Abs(speed);
        }
        else
        {
            speed = -Mathf.Abs(speed);
        }
    }
}
