/*
 * Runs the shared rotation cycle for an obstacle that starts at speed -0.2 and redraws its speed
 * from breckSpeed when an activation event names it.
 */
using UnityEngine;

public class BreakRotation : RotationBehaviour
{
    private void OnEnable()
    {
        ObstacleSpowner.OnSnakeActive += ActiveSnake;
    }
    private void OnDisable()
    {
        ObstacleSpowner.OnSnakeActive -= ActiveSnake;
    }
    private void Awake()
    {
        rotationSpeed = -.2f;
    }
    void Start()
    {
        
            // The int overload returns min when min equals max, so the ramp is always 2 seconds
            // and the steady spin always 5 seconds.
            rotationStartTime = Random.Range(2, 2);
            rotationTime = Random.Range(5, 5);
        
        ChangeDirection();
        Behaviour();
    }

    public override void Behaviour()
    {
        base.Behaviour();
    }
    void ActiveSnake(string snakeName)
    {
        if (snakeName == gameObject.name)
        {
            rotationSpeed = Random.Range(rotateVal.breckSpeed.x, rotateVal.breckSpeed.y);
        }
        ChangeDirection();
    }
}
