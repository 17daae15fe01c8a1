using UnityEngine;


public class CameraMove : MonoBehaviour
{

    private bool _isLerping;
    private Vector3 _startPosition;
    public Vector3 _endPosition;
    private float _timeStartedLerping;
    public float timeTakenDuringLerp = 1f;
    public float distanceToMove = 10f;

    /// <summary>
    /// Begins a lerp from wherever the object is now; calling again restarts the clock.
    /// </summary>
    private void StartLerping()
    {
        _isLerping = true;
        _timeStartedLerping = Time.time;

        //We set the start position to the current position
        _startPosition = transform.position;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            StartLerping();
        }
    }

    /// <summary>
    /// Position comes from Time.time, so the result does not depend on the fixed step rate.
    /// </summary>
    void FixedUpdate()
    {
        if (_isLerping)
        {
            //We want percentage = 0.0 when Time.time = _timeStartedLerping
            //and percentage = 1.0 when Time.time = _timeStartedLerping + timeTakenDuringLerp
            //In other words, we want to know what percentage of "timeTakenDuringLerp" the value
            //"Time.time - _timeStartedLerping" is.
            float timeSinceStarted = Time.time - _timeStartedLerping;
            // Example: with timeTakenDuringLerp 2, 0.5 s in gives 0.25. Vector3.Lerp clamps above
            // 1, so the last step lands exactly on _endPosition.
            float percentageComplete = timeSinceStarted / timeTakenDuringLerp;

            //Perform the actual lerping.  Notice that the first two parameters will always be the same
            //throughout a single lerp-processs (ie. they won't change until we hit the space-bar again
            //to start another lerp)
            transform.position = Vector3.Lerp(_startPosition, _endPosition, percentageComplete);

            //When we've completed the lerp, we set _isLerping to false
            if (percentageComplete >= 1.0f)
            {
                _isLerping = false;
            }
        }

    }
}
