// Stand-in for Unity's engine: Object, GameObject, Component, Behaviour and MonoBehaviour, run headless.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = "";
        [NonSerialized] internal bool m_Destroyed;

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        // Unity's fake null: a destroyed object equals null
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (other == null)
                return IsNull(this);
            Object o = other as Object;
            return !ReferenceEquals(o, null) && this == o;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public static void Destroy(Object obj)
        {
            Engine.ScheduleDestroy(obj);
        }

        /// <summary>
        /// The body is empty, so this call has no effect here, whereas Unity keeps the object alive
        /// when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Cloner.Clone(original);
        }

        // the first active component of that type
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component c in Engine.s_Components)
            {
                T t = c as T;
                if (t != null && !c.m_Destroyed && c.m_GameObject.activeInHierarchy)
                    return t;
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        private Transform m_Transform;

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.s_Roots.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed)
                    return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.m_GameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
                return;
            m_ActiveSelf = value;
            Engine.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed)
                return null;
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (req.m_Type != null && GetComponent(req.m_Type) == null)
                    AddComponent(req.m_Type);
            Component c = AddRaw(componentType);
            Engine.Refresh(c);
            return c;
        }

        // adds a component without running its messages (Instantiate uses it)
        internal Component AddRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Engine.s_Components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T)
                    return (T)(object)c;
            return default(T);
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T)
                    list.Add((T)(object)c);
            return list.ToArray();
        }

        /// <summary>
        /// This and GetComponentsInChildren are internal here, whereas Unity exposes them publicly
        /// on GameObject, so outside code reaches them only through the Component wrappers.
        /// </summary>
        internal T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list, true);
            return list.Count > 0 ? list[0] : default(T);
        }

        internal T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, includeInactive, list, false);
            return list.ToArray();
        }

        private static bool Collect<T>(GameObject go, bool includeInactive, List<T> list, bool firstOnly)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return false;
            foreach (Component c in go.m_Components)
            {
                if (c is T)
                {
                    list.Add((T)(object)c);
                    if (firstOnly)
                        return true;
                }
            }
            foreach (Transform child in go.m_Transform.m_Children)
                if (Collect(child.m_GameObject, includeInactive, list, firstOnly))
                    return true;
            return false;
        }

        public void SendMessage(string methodName)
        {
            Engine.SendMessage(this, methodName, null, false);
        }

        public void SendMessage(string methodName, object value)
        {
            Engine.SendMessage(this, methodName, value, true);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in Engine.s_Roots.ToArray())
                {
                    if (root.m_Destroyed || root.name != parts[0])
                        continue;
                    Transform t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
                    if (t != null && t.gameObject.activeInHierarchy)
                        return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in Engine.AllObjects)
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_Live;
        [NonSerialized] internal bool m_Started;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }

        public override string name
        {
            get { return m_GameObject == null ? "" : m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        internal virtual bool EnabledSelf { get { return true; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                Engine.Refresh(this);
            }
        }

        internal bool isActiveAndEnabled
        {
            get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; }
        }

        internal override bool EnabledSelf { get { return m_Enabled; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> m_Coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (m_GameObject == null || !m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(routine);
            m_Coroutines.Add(c);
            Engine.s_Coroutines.Add(c);
            Engine.Advance(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in m_Coroutines)
                c.m_Done = true;
            m_Coroutines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            Engine.s_Invokes.Add(new Engine.InvokeEntry(this, methodName, Time.s_Time + time));
        }
    }
}
