// Stand-in for the Unity engine's player loop. Real Unity has no such class: the host program calls
// RunFrame to play one frame, and PressKey / Touch to give input to the next frame. Messages
// (Awake, OnEnable, Start, Update, ...) are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Component> startQueue = new List<Component>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static bool nextTouch;

        /// <summary>Holds the key down for the next frame.</summary>
        public static void PressKey(KeyCode key) => nextKeys.Add(key);

        /// <summary>A touch (mouse button 0) for the next frame.</summary>
        public static void Touch() => nextTouch = true;

        /// <summary>Plays one frame of deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            Input.keys = new HashSet<KeyCode>(nextKeys);
            Input.touch = nextTouch;
            nextKeys.Clear();
            nextTouch = false;

            List<Component> starting = startQueue.ToList();
            startQueue.Clear();
            foreach (Component c in starting)
                if (Live(c) && !c.started)
                {
                    c.started = true;
                    Send(c, "Start");
                }
            // FixedUpdate is sent exactly once per frame here, whatever deltaTime is; Unity sends
            // it zero or more times per frame on a fixed timestep.
            SendAll("FixedUpdate", true);
            Physics2D();
            SendAll("Update", true);
            foreach (var call in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.owner) FindMethod(call.owner.GetType(), call.method).Invoke(call.owner, null);
            }
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && Ready(co)) Step(co);
            SendAll("LateUpdate", true);
            // OnGUI is sent once per frame here; Unity can send it several times a frame, once per
            // GUI event such as layout and repaint.
            SendAll("OnGUI", true);
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.wait is WaitForEndOfFrame) Step(co);
            coroutines.RemoveAll(co => co.done);
            DestroyQueued();
        }

        /// <summary>Sends a message to every active script, as Unity does with OnApplicationPause and OnApplicationQuit.</summary>
        public static void SendToAll(string message, params object[] args) => SendAll(message, false, args);

        /// <summary>Destroys every object and clears the loop's state; statics of the scripts are left as they are.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Object.Destroy(go);
            DestroyQueued();
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            startQueue.Clear();
            contacts.Clear();
            Time.time = 0;
            Time.frameCount = 0;
        }

        static bool Live(Component c) => !c.destroyed && c.enabledCalled && c.gameObject.activeInHierarchy;

        static void SendAll(string message, bool startedOnly, params object[] args)
        {
            foreach (GameObject go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.OfType<MonoBehaviour>().ToList())
                        if (Live(c) && (c.started || !startedOnly)) Send(c, message, args);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls the message if the script has it; a method with no parameter is called without the arguments.</summary>
        static void Send(Component c, string message, params object[] args)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = FindMethod(c.GetType(), message);
            if (m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToList()) Activate(c);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && !child.gameObject.destroyed) Activate(child.gameObject);
        }

        internal static void Activate(Component c)
        {
            if (c.destroyed || !c.gameObject.activeInHierarchy) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c.isEnabled && !c.enabledCalled && !c.destroyed)
            {
                c.enabledCalled = true;
                Send(c, "OnEnable");
                if (!c.started) startQueue.Add(c);
            }
        }

        internal static void Disable(Component c)
        {
            if (!c.enabledCalled) return;
            c.enabledCalled = false;
            Send(c, "OnDisable");
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                Disable(c);
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToList()) Deactivate(child.gameObject);
        }

        static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> queued = destroyQueue.Distinct().ToList();
                destroyQueue.Clear();
                foreach (Object o in queued)
                {
                    if (o.destroyed) continue;
                    if (o is GameObject go) DestroyObject(go, true);
                    else if (o is Component c && !(c is Transform)) DestroyComponent(c);
                    else o.destroyed = true;
                }
            }
        }

        static void DestroyObject(GameObject go, bool detach)
        {
            if (go.activeInHierarchy) Deactivate(go);
            foreach (Transform child in go.transform.children.ToList()) DestroyObject(child.gameObject, false);
            foreach (Component c in go.components.ToList()) DestroyComponent(c);
            if (detach) go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            Disable(c);
            if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject.components.Remove(c);
            invokes.RemoveAll(i => ReferenceEquals(i.owner, c));
        }

        static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case null: return co.resumeFrame <= Time.frameCount;
                case WaitForSeconds _: return Time.time >= co.resumeTime;
                case Coroutine inner: return inner.done;
                // Any other yielded value, such as a nested IEnumerator, leaves the coroutine
                // waiting forever here, whereas Unity resumes it once that value is done.
                default: return false;
            }
        }

        internal static void Step(Coroutine co)
        {
            if (!co.owner || !co.owner.gameObject.activeInHierarchy)
            {
                co.done = true;
                return;
            }
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                return;
            }
            co.wait = co.routine.Current;
            co.resumeFrame = Time.frameCount + 1;
            if (co.wait is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
        }

        /// <summary>Circle colliders against edge colliders in world space; a new contact sends OnTriggerEnter2D to both objects.</summary>
        static void Physics2D()
        {
            List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(Live).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (CircleCollider2D circle in colliders.OfType<CircleCollider2D>())
                foreach (EdgeCollider2D edge in colliders.OfType<EdgeCollider2D>())
                    if (circle.gameObject != edge.gameObject && Touches(circle, edge)) now.Add((circle, edge));
            // Only circle-against-edge pairs are tested and only OnTriggerEnter2D is sent, with no
            // trigger flag or Rigidbody2D needed. Unity also handles other shape pairs, sends
            // OnTriggerStay2D and OnTriggerExit2D, and needs a trigger collider and a Rigidbody2D
            // in the pair.
            foreach (var (circle, edge) in now.Where(p => !contacts.Contains(p)).ToList())
            {
                foreach (MonoBehaviour mb in circle.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (Live(mb)) Send(mb, "OnTriggerEnter2D", edge);
                foreach (MonoBehaviour mb in edge.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (Live(mb)) Send(mb, "OnTriggerEnter2D", circle);
            }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static bool Touches(CircleCollider2D circle, EdgeCollider2D edge)
        {
            Vector2 centre = circle.transform.TransformPoint(circle.offset);
            Vector3 s = circle.transform.lossyScale;
            float radius = circle.radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            Vector2[] points = edge.points.Select(p => (Vector2)edge.transform.TransformPoint(p)).ToArray();
            for (int i = 0; i + 1 < points.Length; i++)
            {
                Vector2 a = points[i], ab = points[i + 1] - a;
                float len2 = ab.x * ab.x + ab.y * ab.y;
                float t = len2 == 0 ? 0 : Mathf.Clamp01(((centre.x - a.x) * ab.x + (centre.y - a.y) * ab.y) / len2);
                if ((a + ab * t - centre).magnitude <= radius) return true;
            }
            return false;
        }
    }
}
