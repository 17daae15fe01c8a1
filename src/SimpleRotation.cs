/*
 * Runs the shared rotation cycle with an initial speed of -0.2 and timings drawn from the simple_
 * ranges. An activation event naming this object redraws the speed from simpleSpeed.
 */
using UnityEngine;

public class SimpleRotation : RotationBehaviour
{
    private void OnEnable()
    {
        ObstacleSpowner.OnSnakeActive += ActiveSnake;
    }
    private void OnDisable()
    {
        ObstacleSpowner.OnSnakeActive -= ActiveSnake;
    }
    void Awake()
    {
        rotationSpeed = -.2f;
    }

    // Start is called before the first frame update
    void Start()
    {
        
            rotationStartTime = UnityEngine.Random.Range(rotateVal.simple_startRotationTime.x, rotateVal.simple_startRotationTime.y);
            rotationTime = UnityEngine.Random.Range(rotateVal.simple_continueRotationTime.x, rotateVal.simple_continueRotationTime.y);
       
        // Start does not announce direction itself. The overridden Behaviour announces it right
        // after starting each cycle.
        Behaviour();

      
    }

    public override void Behaviour()
    {
        base.Behaviour();
        ChangeDirection();
    }
    void ActiveSnake(string snakeName)
    {
        if (snakeName == gameObject.name)
        {
            rotationSpeed = UnityEngine.Random.Range(rotateVal.simpleSpeed.x, rotateVal.simpleSpeed.y);
        }
        ChangeDirection();
    }
}
