/*
 * Runs the shared ramp, spin and stop rotation cycle for one obstacle, starting at a positive
 * speed of 0.2 with timings drawn from the ac_ ranges. An activation event naming this object
 * redraws the speed from the antiClockwiseSpeed range.
 */
using UnityEngine;

public class AntiClockwise : RotationBehaviour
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
        rotationSpeed = .2f;
    }

    // Start is called before the first frame update
    void Start()
    {
        
            rotationStartTime = Random.Range(rotateVal.ac_startRotationTime.x, rotateVal.ac_startRotationTime.y);
            rotationTime = Random.Range(rotateVal.ac_continueRotationTime.x, rotateVal.ac_continueRotationTime.y);
        
        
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
            rotationSpeed = Random.Range(rotateVal.antiClockwiseSpeed.x, rotateVal.antiClockwiseSpeed.y);
        }
        // Every activation event re-announces direction, even one naming another object, so
        // listeners refresh with this object's current speed.
        ChangeDirection();
    }
}
