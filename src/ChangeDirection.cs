/*
 * Runs an obstacle through the shared ramp, spin and stop cycle. Once an activation event has
 * named it, each new cycle may flip its spin direction at random. It announces the resulting speed
 * to direction listeners at the end of every Behaviour call.
 */
using UnityEngine;


public class ChangeDirection : RotationBehaviour
{
    bool isActive;

    /// <summary>
    /// This function is called when the object becomes enabled and active.
    /// </summary>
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
        rotationSpeed = .2f;
    }
    // Start is called before the first frame update
    void Start()
    {
        
            rotationStartTime = Random.Range(rotateVal.cd_startRotationTime.x, rotateVal.cd_startRotationTime.y);
            rotationTime = Random.Range(rotateVal.cd_continueRotationTime.x, rotateVal.cd_continueRotationTime.y);
        
        ChangeDirection();
        Behaviour();
    }

    public override void Behaviour()
    {
        base.Behaviour();
        // Random.Range(0, 10) on ints yields 0 to 9, so 6 to 9 flip the sign, a 40% chance per
        // cycle, only after ActiveSnake set isActive.
        if (Random.Range(0, 10) >=6&&isActive)
        {
            // The first step of the new cycle already ran inside the base call with the old sign,
            // so the flip takes effect from the second step.
            rotationSpeed = rotationSpeed > 0 ? -rotationSpeed : Mathf.Abs(rotationSpeed);
        }

        ChangeDirection();
    }
    void ActiveSnake(string snakeName)
    {
        if (snakeName == gameObject.name)
        {
            rotationSpeed = Random.Range(rotateVal.changeDirectionSpeed.x, rotateVal.changeDirectionSpeed.y);
            isActive = true;
        }
        ChangeDirection();
    }
}
