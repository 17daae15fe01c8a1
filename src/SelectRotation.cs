/*
 * Stores a rotation setup as an asset and changes its own rotationSpeed between rotation cycles.
 * ObjectOnEnable sets the starting direction and count. Each RotationHandler call then counts down
 * or reverses the sign, and, when speed changes are on, steps through the speed list and wraps
 * back to its start.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "NewRotation", menuName = "New Rotation")]
public class SelectRotation : ScriptableObject
{ 
    [SerializeField]
    [HeaderAttribute("Fill Compulsary")]
    [Space(5)]
    public float rotationSpeed;
    [SerializeField] public float rotationTime;
    [SerializeField] public float rotationStartTime;

    [Space(3)]
    [SerializeField] private bool isDirectionChangeable;
    [SerializeField] private bool isSpeedChangeable;

    [HeaderAttribute("Fill if Speed True")]
    [Space(5)]
    [SerializeField] private List<float> speed;

    [HeaderAttribute("Fill if Direction True")]
    [Space(5)]
    [SerializeField] private bool startWithClockwise;
    [SerializeField] private int rotationCountClockwise;

    [SerializeField] private int rotationCountAntiClockwise;

    /// <summary>
    /// Counter and list position live on the asset, so every object that uses the same asset shares
    /// and advances them.
    /// </summary>
    private int counterChecker;
    private int speedListIterator;
    public void ObjectOnEnable()
    {
        if(isDirectionChangeable)
        {
            if(startWithClockwise)
            {
                counterChecker = rotationCountClockwise;
                // Clockwise is stored as a negative speed, which is the sign test RotationHandler
                // uses to pick the next count.
                rotationSpeed = -Mathf.Abs(rotationSpeed);

            }
            else
            {
                counterChecker = rotationCountAntiClockwise;
                rotationSpeed = Mathf.Abs(rotationSpeed);
            }
        }
    }

    public void RotationHandler()
    {
        if (isDirectionChangeable)
        {
            // Example with the clockwise count at 2, starting clockwise: the counter starts at 2.
            // The first two calls lower it to 1 and then 0. The third call flips the speed
            // positive and sets the counter to the anticlockwise count minus one, so each
            // direction lasts its full count of cycles.
            if (counterChecker > 0)
            {
                counterChecker--;
            }
            else if (counterChecker == 0)
            {
                rotationSpeed = rotationSpeed * -1;
                if (rotationSpeed < 0)
                {
                    // The minus one counts the cycle that has just flipped as the first cycle of
                    // the new direction.
                    counterChecker = rotationCountClockwise-1;
                }
                else
                {
                    counterChecker = rotationCountAntiClockwise-1;
                }


            }
        }
        // Values from the list replace the speed, sign included, so after any flip above they
        // decide the direction.
        if(isSpeedChangeable)
        {
            // With three entries, the calls pick indices 0, 1 and 2, then reset and pick 0 again.
            if(speedListIterator < speed.Count)
            {
                rotationSpeed = speed[speedListIterator];
                speedListIterator++;
            }
            else
            {
                speedListIterator = 0;
                rotationSpeed = speed[speedListIterator++];
            }


        }
    }


}
