// Replacement for the iTween animation library: the two calls the scripts use, doing the real work.
// PutOnPath places an object at a fraction of a path's length; ShakeRotation shakes its z rotation
// by a fading random amount for the given time, then puts the rotation back.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 amount;
    Quaternion rest;
    float time, elapsed;

    public static void PutOnPath(GameObject target, Vector3[] path, float percent)
    {
        float total = 0;
        for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
        float left = Mathf.Clamp01(percent) * total;
        for (int i = 1; i < path.Length; i++)
        {
            float step = Vector3.Distance(path[i - 1], path[i]);
            if (left <= step || i == path.Length - 1)
            {
                target.transform.position = Vector3.Lerp(path[i - 1], path[i], step > 0 ? left / step : 1);
                return;
            }
            left -= step;
        }
        if (path.Length > 0) target.transform.position = path[0];
    }

    public static void ShakeRotation(GameObject target, Vector3 amount, float time)
    {
        iTween shake = target.AddComponent<iTween>();
        shake.amount = amount;
        shake.time = time;
        shake.rest = target.transform.localRotation;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= time)
        {
            transform.localRotation = rest;
            Destroy(this);
            return;
        }
        float fade = 1 - elapsed / time;
        transform.localRotation = rest * Quaternion.Euler(amount.x * Random.Range(-1f, 1f) * fade,
            amount.y * Random.Range(-1f, 1f) * fade, amount.z * Random.Range(-1f, 1f) * fade);
    }
}
