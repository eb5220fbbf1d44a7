// Stand-in for the Unity engine (not the real engine): Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_DontDestroy;

        internal virtual Object NameOwner { get { return this; } }
        public string name { get { return NameOwner.m_Name; } set { NameOwner.m_Name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && m_Destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Destroyed at the end of the frame (at once outside a frame), or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            // Unity always defers Destroy with no delay until after the current frame's update
            // loop. This stub removes the object at once when it is called outside a step.
            if (t <= 0f && !EngineLoop.InStep) EngineLoop.DestroyNow(obj);
            else EngineLoop.DestroyLater(obj, Time.time + t);
        }
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void DontDestroyOnLoad(Object target)
        {
            // When the target is a child GameObject or a component on one, this stub keeps the
            // child's whole root hierarchy. Unity honours DontDestroyOnLoad only for root objects
            // and logs a warning for any other target.
            GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
            else if (target != null) target.m_DontDestroy = true;
        }

        /// <summary>Active components of type T on live objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components on GameObjects are searched. With T as GameObject or as a
            // ScriptableObject type, this stub gives an empty array, whereas Unity returns the
            // loaded objects of that type.
            return EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, t => { t.position = position; t.rotation = rotation; });
        }

        /// <summary>Clones a GameObject hierarchy (or a Component's) with shallow copies of component fields; references inside the hierarchy are remapped.</summary>
        static Object Clone(Object original, Action<Transform> place)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                // Any Object that is neither a GameObject nor a Component is copied with
                // MemberwiseClone, so its reference fields stay shared with the original. Unity
                // instead gives the clone its own copies of serialized lists and nested
                // serializable classes.
                Object o = (Object)original.MemberwiseClone();
                o.m_Name = original.m_Name + "(Clone)";
                o.m_DontDestroy = false;
                return o;
            }
            GameObject srcGo = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(srcGo, null, map);
            copy.m_Name = srcGo.m_Name + "(Clone)";
            Transform st = srcGo.transform;
            copy.transform.localPosition = st.position;
            copy.transform.localRotation = st.rotation;
            if (place != null) place(copy.transform);
            foreach (var kv in map)
            {
                if (!(kv.Key is Component) || kv.Key is Transform) continue;
                for (Type t = kv.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    // Every instance field is copied by reference, private and non-serialized ones
                    // included. Arrays of Objects are the only collections duplicated. Unity
                    // copies only serialized fields and copies serializable lists and classes by
                    // value.
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(kv.Key);
                        Object ov = v as Object;
                        Object mapped;
                        if (ov != null && map.TryGetValue(ov, out mapped)) v = mapped;
                        else if (v is Object[])
                        {
                            var arr = (Array)((Array)v).Clone();
                            for (int i = 0; i < arr.Length; i++)
                            {
                                var e = arr.GetValue(i) as Object;
                                if (e != null && map.TryGetValue(e, out mapped)) arr.SetValue(mapped, i);
                            }
                            v = arr;
                        }
                        f.SetValue(kv.Value, v);
                    }
                }
            }
            copy.RefreshTree();
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.m_Name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.m_Parent = parent;
            if (parent != null) parent.m_Children.Add(t);
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform) ((RectTransform)st).CopyTo((RectTransform)t);
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_GameObject = go;
                if (c is Behaviour) ((Behaviour)cc).m_Enabled = ((Behaviour)c).m_Enabled;
                go.m_Components.Add(cc);
                if (cc is MonoBehaviour) EngineLoop.Behaviours.Add((MonoBehaviour)cc);
                map[c] = cc;
            }
            foreach (var ch in st.m_Children) CloneTree(ch.gameObject, t, map);
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        Transform m_Transform;
        string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            m_Name = name;
            EngineLoop.Objects.Add(this);
            m_Transform = components.Any(t => typeof(RectTransform).IsAssignableFrom(t)) ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            foreach (var t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return m_Tag; } set { m_Tag = value; } }
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return m_ActiveSelf && !m_Destroyed && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public bool CompareTag(string tag) { return m_Tag == tag; }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            RefreshTree();
        }

        /// <summary>Brings Awake/OnEnable/OnDisable of this object and its children up to date with their active state.</summary>
        internal void RefreshTree()
        {
            foreach (var c in m_Components.ToArray()) c.Refresh();
            foreach (var ch in m_Transform.m_Children.ToArray()) ch.gameObject.RefreshTree();
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(m_Transform is RectTransform)) ReplaceTransform(new RectTransform());
                return m_Transform;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour) EngineLoop.Behaviours.Add((MonoBehaviour)c);
            c.Refresh();
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        void ReplaceTransform(Transform t)
        {
            Transform o = m_Transform;
            t.m_GameObject = this;
            t.m_LocalPosition = o.m_LocalPosition; t.m_LocalRotation = o.m_LocalRotation; t.m_LocalScale = o.m_LocalScale;
            t.m_Parent = o.m_Parent;
            if (o.m_Parent != null) o.m_Parent.m_Children[o.m_Parent.m_Children.IndexOf(o)] = t;
            t.m_Children.AddRange(o.m_Children);
            foreach (var ch in t.m_Children) ch.m_Parent = t;
            m_Components[0] = m_Transform = t;
            o.m_Destroyed = true;
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray(); }
        /// <summary>Components on this object and its active descendants (this object included if active).</summary>
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (var ch in go.m_Transform.m_Children) Collect(ch.gameObject, list);
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            foreach (var go in EngineLoop.Objects)
            {
                if (!go.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    string n = name.TrimStart('/');
                    int i = n.IndexOf('/');
                    if (go.m_Transform.m_Parent != null || go.m_Name != n.Substring(0, i)) continue;
                    Transform t = go.m_Transform.Find(n.Substring(i + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                else if (go.m_Name == name) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return EngineLoop.Objects.FirstOrDefault(go => go.m_Tag == tag && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        internal bool m_Awoken, m_Live;

        internal override Object NameOwner { get { return m_GameObject; } }
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }

        internal virtual bool SelfEnabled { get { return true; } }

        /// <summary>Awake on first activation, then OnEnable/OnDisable as the object's active state and enabled flag change.</summary>
        internal void Refresh()
        {
            if (m_Destroyed) return;
            if (!m_GameObject.activeInHierarchy)
            {
                if (m_Live)
                {
                    m_Live = false;
                    EngineLoop.StopCoroutines(this);
                    EngineLoop.Send(this, "OnDisable");
                }
                return;
            }
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineLoop.Send(this, "Awake");
                if (m_Destroyed) return;
            }
            bool en = SelfEnabled;
            if (en != m_Live)
            {
                m_Live = en;
                EngineLoop.Send(this, en ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled != value) { m_Enabled = value; Refresh(); } }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject.activeInHierarchy; } }
        internal override bool SelfEnabled { get { return m_Enabled; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Nothing stops a coroutine from starting on an inactive or destroyed object here, and
            // its first step runs at once. Unity refuses to start a coroutine when the GameObject
            // is inactive and logs an error.
            var c = new Coroutine { m_Owner = this, m_Routine = routine };
            EngineLoop.Coroutines.Add(c);
            c.Advance();
            return c;
        }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var o = (ScriptableObject)Activator.CreateInstance(type, true);
            o.m_Name = "";
            return o;
        }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running coroutine: resumed by EngineLoop after Update (or at frame end for WaitForEndOfFrame).</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done, m_EndOfFrame;
        internal float m_WakeTime;
        internal int m_Frame;
        internal Coroutine m_WaitFor;

        internal bool Ready(bool endOfFrame)
        {
            if (m_Done || (m_WaitFor != null && !m_WaitFor.m_Done)) return false;
            if (m_EndOfFrame) return endOfFrame;
            return !endOfFrame && Time.frameCount > m_Frame && Time.time >= m_WakeTime;
        }

        internal void Advance()
        {
            try
            {
                if (!m_Routine.MoveNext()) { m_Done = true; return; }
            }
            catch (Exception e)
            {
                m_Done = true;
                Debug.LogError(e);
                return;
            }
            object y = m_Routine.Current;
            m_Frame = Time.frameCount;
            m_WakeTime = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).m_Seconds : 0f;
            m_EndOfFrame = y is WaitForEndOfFrame;
            m_WaitFor = y as Coroutine ?? (y is IEnumerator ? m_Owner.StartCoroutine((IEnumerator)y) : null);
        }
    }
}
