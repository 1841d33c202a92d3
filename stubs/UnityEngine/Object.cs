// Stand-in for UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour (the Unity engine
// can't be had here). Objects live in one scene list; the lifecycle (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy) is called by reflection as Unity does, and frames are run by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;

        public string name { get; set; }

        // Unity's rule: a destroyed object compares equal to null.
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;

        public static implicit operator bool(Object o) => !IsNull(o);

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Gives the bare name. Unity's Object.ToString adds the type in parentheses after the
        /// name.
        /// </summary>
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);

        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Anything that is neither a GameObject nor a Component comes back as the same
            // instance here, where Unity returns a copy.
            if (source == null)
                return original;
            GameObject clone = source.m_viewPath != null ? Resources.BuildView(source.m_viewPath) : GameObject.Clone(source);
            clone.name = source.name + "(Clone)";
            clone.m_viewPath = source.m_viewPath;
            if (parent != null)
                clone.transform.SetParent(parent, false);
            clone.EnterScene();
            if (original is Component c)
                return clone.GetComponents<Component>()[Array.IndexOf(source.GetComponents<Component>(), c)];
            return clone;
        }

        /// <summary>
        /// Destruction takes effect at once, with OnDisable and OnDestroy run inside the call.
        /// Unity delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
                return;
            if (obj is GameObject go)
                go.DestroyTree();
            else if (obj is Component c)
                c.gameObject.RemoveComponent(c);
            else
                obj.m_destroyed = true;
        }

        public static void Destroy(Object obj, float delay) => PlayerLoop.DestroyLater(obj, Time.time + delay);

        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in GameObject.s_scene.ToArray())
            {
                if (!includeInactive && !go.activeInHierarchy)
                    continue;
                if (go is T g)
                    found.Add(g);
                found.AddRange(go.GetComponents<Component>().OfType<T>());
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> s_scene = new List<GameObject>();

        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_inScene;
        internal string m_viewPath;

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            m_components.Add(transform);
            if (inScene)
                EnterScene();
        }

        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy => m_inScene && !m_destroyed && m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
                return;
            bool was = activeInHierarchy;
            m_activeSelf = value;
            if (!was && activeInHierarchy)
                Activate();
            else if (was && !activeInHierarchy)
                Deactivate();
        }

        /// <summary>
        /// Compares the whole name. Unity's GameObject.Find treats a name containing '/' as a path
        /// through the hierarchy; such a name matches nothing here.
        /// </summary>
        public static GameObject Find(string name) => s_scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => s_scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            m_components.Add(c);
            if (activeInHierarchy && c is Behaviour b)
                b.Wake();
            return c;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public Component GetComponent(Type type) => m_components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => m_components.Where(c => !c.m_destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();

        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            if (!includeInactive && !m_activeSelf)
                return found.ToArray();
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transform)
                found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            return found.ToArray();
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform)
                foreach (GameObject go in child.gameObject.Tree())
                    yield return go;
        }

        // Puts a built or cloned tree into the scene: Awake and OnEnable run on what is active.
        internal void EnterScene()
        {
            foreach (GameObject go in Tree().ToList())
            {
                if (!go.m_inScene)
                {
                    go.m_inScene = true;
                    s_scene.Add(go);
                }
            }
            if (activeInHierarchy)
                Activate();
        }

        void Activate()
        {
            foreach (GameObject go in Tree().Where(g => g.activeInHierarchy).ToList())
                foreach (Behaviour b in go.GetComponents<Behaviour>())
                    b.Wake();
        }

        void Deactivate()
        {
            foreach (GameObject go in Tree().ToList())
                foreach (Behaviour b in go.GetComponents<Behaviour>())
                    b.Sleep();
        }

        internal void DestroyTree()
        {
            if (m_destroyed)
                return;
            if (activeInHierarchy)
                Deactivate();
            foreach (GameObject go in Tree().Reverse().ToList())
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c is Behaviour b && b.m_awoken)
                        b.CallIfDefined("OnDestroy");
                    c.m_destroyed = true;
                }
                go.m_destroyed = true;
                s_scene.Remove(go);
            }
            transform.SetParent(null, false);
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b)
            {
                b.Sleep();
                if (b.m_awoken)
                    b.CallIfDefined("OnDestroy");
            }
            c.m_destroyed = true;
            m_components.Remove(c);
        }

        // Unity's Instantiate: a copy of the tree with each component's fields copied, references into
        // the source tree pointed at their copies.
        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CloneShape(source, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo f in Component.Fields(from.GetType()))
                    {
                        object value = f.GetValue(from);
                        // Values that are not Objects are shared by reference, so a list or
                        // serializable class field is the same instance in source and clone.
                        // Unity's Instantiate gives the clone its own serialized copies.
                        f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object copy) ? copy : value);
                    }
            return root;
        }

        static GameObject CloneShape(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { m_activeSelf = source.m_activeSelf, tag = source.tag };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.CopyFrom(source.transform);
            foreach (Component c in source.m_components.Where(c => !(c is Transform)))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(go);
                go.m_components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
                CloneShape(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }
    }

    public class Component : Object
    {
        GameObject m_gameObject;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject.transform;

        internal void Attach(GameObject go)
        {
            m_gameObject = go;
            name = go.name;
        }

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_gameObject.GetComponent(type);
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_gameObject.GetComponentsInChildren<T>(includeInactive);

        internal void CallIfDefined(string method, params object[] args)
        {
            for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= args.Length);
                if (m != null)
                {
                    object result = m.Invoke(this, args.Take(m.GetParameters().Length).ToArray());
                    if (result is IEnumerator routine && this is MonoBehaviour mb)
                        mb.StartCoroutine(routine);
                    return;
                }
            }
        }

        // What Unity serializes: public fields and [SerializeField] private ones, base classes included.
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        yield return f;
        }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        internal bool m_awoken;
        internal bool m_enabledCalled;
        internal bool m_started;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value)
                    return;
                m_enabled = value;
                if (value && gameObject.activeInHierarchy)
                    Wake();
                else if (!value)
                    Sleep();
            }
        }

        internal void Wake()
        {
            if (!m_awoken)
            {
                m_awoken = true;
                CallIfDefined("Awake");
            }
            if (m_enabled && !m_enabledCalled && !m_destroyed && gameObject.activeInHierarchy)
            {
                m_enabledCalled = true;
                CallIfDefined("OnEnable");
            }
        }

        internal void Sleep()
        {
            if (!m_enabledCalled)
                return;
            m_enabledCalled = false;
            (this as MonoBehaviour)?.StopAllCoroutines();
            CallIfDefined("OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> m_coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            m_coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in m_coroutines.Where(c => c.Runs(routine)).ToList())
                co.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in m_coroutines.ToList())
                co.Stop();
        }
    }
}
