/*
 * Picks one rotation pattern for an obstacle in Awake and adds the matching RotationBehaviour
 * subclass, handing it the shared RotationValues. A roll from 0 to 99 is checked against the
 * thresholds in order, so each threshold acts as a cumulative upper bound. The loop rerolls until
 * the pick differs from the static ObstacleSpowner.prevRotationType, so consecutive picks across
 * all obstacles never repeat.
 */
using UnityEngine;
public class SelectRotationType : MonoBehaviour
{
    [SerializeField]
    private RotationValues rotationPatternValues;
    private RotationType currentRotation;

    private int val;
    void Awake()
    {
        SelectPattern();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void SelectPattern()
    {
        // At least two patterns must be reachable under the thresholds. Otherwise, a pick equal to
        // the previous one repeats forever.
        while (true)
        {

            val = Random.Range(0, 100);
            // For example, thresholds 20, 40, 60 and 80 give PingPong for 0 to 19, Break for 20 to
            // 39, ChangeDirection for 40 to 59, AntiClockwise for 60 to 79 and SimpleRotation for
            // 80 to 99.
            if (val < rotationPatternValues.PingPong)
            {
                currentRotation = RotationType.PingPong;

            }
            else if (val < rotationPatternValues.Break)
            {

                currentRotation = RotationType.Break;

            }
            else if (val < rotationPatternValues.ChangeDirection)
            {

                currentRotation = RotationType.ChangeDirection;


            }
            else if (val < rotationPatternValues.AntiClockWise)
            {
                currentRotation = RotationType.AntiClockwise;

            }
            else
            {
                currentRotation = RotationType.SimpleRotation;
            }
            if (ObstacleSpowner.prevRotationType != currentRotation)
            {
                ObstacleSpowner.prevRotationType = currentRotation;

                break;
            }


        }

        switch (currentRotation)
        {
            case RotationType.PingPong:
                // AddComponent runs the new component's Awake and OnEnable at once, but its Start
                // runs later, so rotateVal is set before Start reads the ranges.
                gameObject.AddComponent<PingPong>().rotateVal = rotationPatternValues;
                break;
            case RotationType.Break:
                gameObject.AddComponent<BreakRotation>().rotateVal = rotationPatternValues;
                break;
            case RotationType.ChangeDirection:
                gameObject.AddComponent<ChangeDirection>().rotateVal = rotationPatternValues;
                break;
            case RotationType.AntiClockwise:
                gameObject.AddComponent<AntiClockwise>().rotateVal = rotationPatternValues;
                break;
            case RotationType.SimpleRotation:
                gameObject.AddComponent<SimpleRotation>().rotateVal = rotationPatternValues;
                break;
        }
    }
}
