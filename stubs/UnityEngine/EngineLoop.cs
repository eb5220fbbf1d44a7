// Stand-in for the Unity engine (not the real engine): EngineLoop (the host-driven frame loop and scene registry) and SceneManager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Drives frames in place of the engine: the example host and the tests call Step/Run.</summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly HashSet<KeyValuePair<Collider, Collider>> s_Touching = new HashSet<KeyValuePair<Collider, Collider>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        internal static bool InStep;

        /// <summary>One frame: Starts, FixedUpdate, trigger checks, Update, coroutines, LateUpdate, end-of-frame coroutines, Destroys.</summary>
        public static void Step(float dt)
        {
            InStep = true;
            try
            {
                Time.Advance(dt);
                foreach (var b in Behaviours.ToArray())
                    if (b.m_Live && !b.m_Started && !b.m_Destroyed) { b.m_Started = true; Send(b, "Start"); }
                // FixedUpdate and the Rigidbody step run exactly once per Step, whatever dt is.
                // Unity instead runs them zero or more times a frame, at its fixed timestep.
                Broadcast("FixedUpdate");
                Rigidbody.Integrate();
                CheckTriggers();
                Broadcast("Update");
                RunCoroutines(false);
                Broadcast("LateUpdate");
                RunCoroutines(true);
                foreach (var d in s_Destroys.ToArray())
                    if (d.Value <= Time.time) { s_Destroys.Remove(d); DestroyNow(d.Key); }
            }
            finally { InStep = false; }
        }

        public static void Run(int frames, float dt) { for (int i = 0; i < frames; i++) Step(dt); }

        /// <summary>Destroys every object and clears registries; resets Time, Screen (1280x720), SystemInfo, loadedLevelName, layers, Random and PlayerPrefs' cache.</summary>
        public static void Reset()
        {
            foreach (var go in Objects.ToArray()) if (go.transform.m_Parent == null) DestroyNow(go);
            Objects.Clear(); Behaviours.Clear(); Coroutines.Clear(); s_Destroys.Clear(); s_Touching.Clear();
            Time.Reset();
            Screen.width = 1280; Screen.height = 720;
            SystemInfo.systemMemorySize = 8192;
            Application.loadedLevelName = "";
            LayerMask.ResetNames();
            Random.Reset();
            PlayerPrefs.Unload();
        }

        /// <summary>Presses at a screen point: OnMouseDown on the components of the collider hit from Camera.main.</summary>
        public static void PressAt(Vector2 screenPoint)
        {
            Camera cam = Camera.main;
            RaycastHit hit;
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(screenPoint), out hit, Mathf.Infinity, Physics.DefaultRaycastLayers)) SendAll(hit.collider.gameObject, "OnMouseDown");
        }

        static void Broadcast(string method)
        {
            foreach (var b in Behaviours.ToArray()) if (b.m_Live && b.m_Started && !b.m_Destroyed) Send(b, method);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in Coroutines.ToArray()) if (c.Ready(endOfFrame)) c.Advance();
            Coroutines.RemoveAll(c => c.m_Done);
        }

        internal static void StopCoroutines(Component owner)
        {
            foreach (var c in Coroutines) if (c.m_Owner == (object)owner) c.m_Done = true;
        }

        internal static void SendAll(GameObject go, string method, params object[] args)
        {
            foreach (var c in go.m_Components.ToArray()) if (c is MonoBehaviour && ((MonoBehaviour)c).m_Live) Send(c, method, args);
        }

        /// <summary>Calls a lifecycle/message method (public or private, found by reflection and cached per type) if the component has it.</summary>
        internal static void Send(Component c, string method, params object[] args)
        {
            if (!(c is MonoBehaviour)) return;
            var key = new KeyValuePair<Type, string>(c.GetType(), method);
            MethodInfo mi;
            if (!s_Methods.TryGetValue(key, out mi))
            {
                for (Type t = key.Key; mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                s_Methods[key] = mi;
            }
            if (mi == null) return;
            try
            {
                object r = mi.Invoke(c, args);
                if (r is System.Collections.IEnumerator) ((MonoBehaviour)c).StartCoroutine((System.Collections.IEnumerator)r);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        internal static void DestroyLater(Object obj, float when) { s_Destroys.Add(new KeyValuePair<Object, float>(obj, when)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            var go = obj as GameObject;
            if (go != null)
            {
                Transform t = go.transform;
                foreach (var ch in t.m_Children.ToArray()) DestroyNow(ch.gameObject);
                foreach (var c in go.m_Components.ToArray()) DestroyComponent(c);
                if (t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
                go.m_Destroyed = true;
                Objects.Remove(go);
            }
            else if (obj is Component)
            {
                // Destroying a Transform is silently ignored here. Unity refuses it too, but logs
                // an error.
                if (!(obj is Transform)) DestroyComponent((Component)obj);
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Live) { c.m_Live = false; Send(c, "OnDisable"); }
            StopCoroutines(c);
            if (c.m_Awoken) Send(c, "OnDestroy");
            c.m_Destroyed = true;
            if (!(c is Transform)) c.m_GameObject.m_Components.Remove(c);
            if (c is MonoBehaviour) Behaviours.Remove((MonoBehaviour)c);
        }

        internal static int RootIndex(Transform t)
        {
            return Objects.Where(o => o.transform.m_Parent == null).Select(o => o.transform).ToList().IndexOf(t);
        }

        /// <summary>OnTriggerEnter on both objects when a collider pair (one a trigger, one with a Rigidbody) starts to overlap.</summary>
        static void CheckTriggers()
        {
            var cols = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
            var now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!(a.isTrigger || b.isTrigger) || (a.attachedRigidbody == null && b.attachedRigidbody == null)) continue;
                    if (!Collider.Overlap(a, b)) continue;
                    var pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    if (s_Touching.Contains(pair)) continue;
                    // Only OnTriggerEnter is sent, unlike Unity, which also sends OnTriggerStay
                    // and OnTriggerExit. A pair that keeps overlapping, or that parts, gets no
                    // message from this stub.
                    SendAll(a.gameObject, "OnTriggerEnter", b);
                    if (b) SendAll(b.gameObject, "OnTriggerEnter", a);
                }
            s_Touching.Clear();
            s_Touching.UnionWith(now);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The one loaded scene: every root object not kept by DontDestroyOnLoad.</summary>
    public struct Scene
    {
        public GameObject[] GetRootGameObjects()
        {
            return EngineLoop.Objects.Where(o => o.transform.m_Parent == null && !o.m_DontDestroy).ToArray();
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene(); }
    }
}
