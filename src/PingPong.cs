/*
 * Swings an obstacle back and forth by reversing its spin at the start of every shared rotation
 * cycle. About one instance in five also redraws its speed magnitude each cycle once activated,
 * keeping the sign it had before the flip.
 */
using UnityEngine;

public class PingPong : RotationBehaviour
{
    [SerializeField]
    bool IsChangeSpeed;
    bool isActive;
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
        rotationSpeed = 0.2f;
    }
    // Start is called before the first frame update
    void Start()
    {
        
            rotationStartTime = Random.Range(rotateVal.pp_startRotationTime.x, rotateVal.pp_startRotationTime.y);
            rotationTime = Random.Range(rotateVal.pp_continueRotationTime.x, rotateVal.pp_continueRotationTime.y);
        

        // Only 0 and 1 out of 0 to 9 pass, a 20% chance.
        if (Random.Range(0, 10) < 2)
        {
            IsChangeSpeed = true;
        }

        ChangeDirection();
        Behaviour();
    }

    public override void Behaviour()
    {
        base.Behaviour();
        if (IsChangeSpeed&&isActive)
        {
            if (rotationSpeed < 0)
            {
                // The bounds are negated and swapped so the smaller comes first. For example, a
                // range of (0.2, 0.5) is passed as (-0.5, -0.2).
                rotationSpeed = GameManager.Random(-rotateVal.pingpongSpeed.y, -rotateVal.pingpongSpeed.x);
            }
            else
            {
                rotationSpeed =GameManager.Random( rotateVal.pingpongSpeed.x, rotateVal.pingpongSpeed.y);
            }
        }

        // The flip happens every cycle, after any redraw: 0.3 becomes -0.3 and -0.3 becomes 0.3.
        rotationSpeed = rotationSpeed > 0 ? -rotationSpeed : Mathf.Abs(rotationSpeed);
        ChangeDirection();
    }
     void ActiveSnake(string snakeName)
    {
        if (snakeName == gameObject.name)
        {
            rotationSpeed = Random.Range(rotateVal.pingpongSpeed.x, rotateVal.pingpongSpeed.y);
          isActive = true;
        }
        ChangeDirection();
    }
}
