using UnityEngine;

/// <summary>
/// Eases the camera after its target each frame, keeping the camera's own z.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    [SerializeField] Vector2 offset;
    [SerializeField] float smoothSpeed = 5f;

    void LateUpdate()
    {
        if (target == null)
            return;
        Vector3 goal = new Vector3(target.position.x + offset.x, target.position.y + offset.y, transform.position.z);
        transform.position = Vector3.Lerp(transform.position, goal, smoothSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Same mapping as CoinCollectionAnimation.Map: value from [from1, from2] onto [to1, to2], clamped.
    /// </summary>
    public static float Map(float from1, float from2, float to1, float to2, float value)
    {
        return CoinCollectionAnimation.Map(from1, from2, to1, to2, value);
    }
}
