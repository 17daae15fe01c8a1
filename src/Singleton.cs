using UnityEngine;

/// <summary>
/// Keeps the latest awakened instance of T in inst. Subclasses that need their own Awake override
/// it and call base.Awake().
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T inst;

    public virtual void Awake()
    {
        inst = (T)this;
    }
}
