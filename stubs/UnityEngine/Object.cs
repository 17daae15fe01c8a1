// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour and ScriptableObject, with the lifecycle, deferred destruction,
// hierarchy cloning, coroutines and Invoke that the game's scripts rely on. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyAttribute : Attribute { public int order { get; set; } }
    /// <summary>
    /// The header text is dropped in this stub; Unity's HeaderAttribute keeps it in its header
    /// field.
    /// </summary>
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    /// <summary>
    /// The height is dropped in this stub; Unity's SpaceAttribute keeps it in its height field.
    /// </summary>
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }

    public class Object
    {
        [NonSerialized] string objectName;
        [NonSerialized] internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) EngineLoop.destroyQueue.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, false, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Instantiate(original, null, false, position, rotation);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false, null, null);

        static T Instantiate<T>(T original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation) where T : Object
        {
            // An original that is neither a Component nor a GameObject, such as a
            // ScriptableObject, fails this cast with InvalidCastException in this stub, whereas
            // Unity's Instantiate copies any Object.
            GameObject source = original is Component c ? c.gameObject : (GameObject)(object)original;
            GameObject copy = Clone.Hierarchy(source, position, rotation);
            if (parent != null) copy.transform.SetParent(parent, worldStays);
            if (copy.activeInHierarchy) EngineLoop.Activate(copy);
            if (original is GameObject) return (T)(object)copy;
            int index = source.components.IndexOf((Component)(object)original);
            return (T)(object)copy.components[index];
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            T asset = new T { name = typeof(T).Name };
            Clone.FillEmpty(asset);
            return asset;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] bool active = true;
        [NonSerialized] readonly Transform ownTransform;

        /// <summary>
        /// Any string can be stored as the tag here; Unity throws when a tag not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform => ownTransform;

        public GameObject() : this("New Game Object") { }

        /// <summary>A RectTransform among the types takes the place of the Transform, as in Unity.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            ownTransform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            EngineLoop.objects.Add(this);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Becoming active runs Awake and OnEnable; becoming inactive runs OnDisable and stops coroutines.</summary>
        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) EngineLoop.Activate(this);
            else if (was && !activeInHierarchy) EngineLoop.Deactivate(this);
        }

        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type);
            Clone.FillEmpty(c);
            Attach(c);
            if (activeInHierarchy) EngineLoop.Activate(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
    }

    public class Component : Object
    {
        [NonSerialized] internal bool awoken, enabledCalled, started;
        [NonSerialized] GameObject owner;

        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual bool isEnabled => true;
    }

    public class Behaviour : Component
    {
        bool isOn = true;

        public bool enabled
        {
            get => isOn;
            set
            {
                if (value == isOn) return;
                isOn = value;
                if (gameObject != null && gameObject.activeInHierarchy)
                {
                    if (value) EngineLoop.Activate(this);
                    else EngineLoop.Disable(this);
                }
            }
        }

        internal override bool isEnabled => isOn;
    }

    public class Coroutine
    {
        internal readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal object wait;
        internal int resumeFrame;
        internal float resumeTime;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            EngineLoop.coroutines.Add(co);
            EngineLoop.Step(co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)EngineLoop.FindMethod(GetType(), methodName).Invoke(this, null));

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in EngineLoop.coroutines)
                if (co.owner == this && co.routine == routine) co.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in EngineLoop.coroutines)
                if (ReferenceEquals(co.owner, this)) co.done = true;
        }

        public void Invoke(string methodName, float time) =>
            EngineLoop.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 p = newParent != null ? newParent.lossyScale : Vector3.one;
                localScale = new Vector3(Divide(scale.x, p.x), Divide(scale.y, p.y), Divide(scale.z, p.z));
            }
            if (wasActive && !gameObject.activeInHierarchy) EngineLoop.Deactivate(gameObject);
            else if (!wasActive && gameObject.activeInHierarchy) EngineLoop.Activate(gameObject);
        }

        static float Divide(float a, float b) => b == 0 ? 0 : a / b;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent == null ? p : parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
            return new Vector3(Divide(p.x, localScale.x), Divide(p.y, localScale.y), Divide(p.z, localScale.z));
        }

        /// <summary>Rotates about the local axes, as Unity's Space.Self.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    /// <summary>Copies of objects: a hierarchy with its components' serialized fields, references inside it pointed at the copies.</summary>
    static class Clone
    {
        internal static GameObject Hierarchy(GameObject source, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, pair.Value, map);
            if (position.HasValue) root.transform.localPosition = position.Value;
            if (rotation.HasValue) root.transform.localRotation = rotation.Value;
            return root;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            Type[] types = source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes;
            var copy = new GameObject(source.name, types) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (source.transform is RectTransform r)
                ((RectTransform)copy.transform).anchoredPosition = r.anchoredPosition;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children.Where(t => !t.gameObject.destroyed))
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>Unity's serialized fields of the type and its bases: public or [SerializeField], not [NonSerialized]; the engine's own types keep all their data.</summary>
        internal static IEnumerable<FieldInfo> Serialized(Type type)
        {
            // Fields of types that Unity does not serialize, such as Dictionary, interfaces or
            // delegates, are returned here too, so clones take them over and JsonUtility writes
            // them, unlike Unity, which skips them.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized && !f.IsInitOnly && (engine || f.IsPublic || f.GetCustomAttribute<SerializeField>() != null))
                        yield return f;
            }
        }

        /// <summary>As Unity's loading does, empty serialized arrays, lists, strings and [Serializable] classes are made where a script left null.</summary>
        internal static void FillEmpty(object target)
        {
            if (target.GetType().Assembly == typeof(Object).Assembly) return;
            foreach (FieldInfo f in Serialized(target.GetType()).Where(f => f.GetValue(target) == null))
            {
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
                else if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    object value = Activator.CreateInstance(t);
                    FillEmpty(value);
                    f.SetValue(target, value);
                }
            }
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in Serialized(from.GetType()))
                f.SetValue(to, Map(f.GetValue(from), map));
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case Array a:
                    Array arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Map(arr.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    IList copyList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copyList.Add(Map(item, map));
                    return copyList;
                // Anything else, including an instance of a [Serializable] class, is handed over
                // as the same object, so the original and the clone share it; Unity copies such
                // nested data by value, giving the clone its own instance.
                default:
                    return value;
            }
        }
    }
}
