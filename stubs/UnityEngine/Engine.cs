// Stand-in for Unity's player loop: frames, messages, coroutines, Invoke timers and deferred Destroy, driven by the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal double m_ResumeTime = -1;
        internal Coroutine m_WaitFor;
        internal int m_LastFrame = -1;

        internal Coroutine(IEnumerator routine)
        {
            m_Stack.Push(routine);
        }
    }

    public static class Engine
    {
        public static bool ThrowExceptions;
        public static List<Func<bool>> BusyChecks = new List<Func<bool>>();
        public static List<string> GuiLog = new List<string>();

        internal sealed class InvokeEntry
        {
            public MonoBehaviour Owner;
            public string Method;
            public double Due;

            public InvokeEntry(MonoBehaviour owner, string method, double due)
            {
                Owner = owner;
                Method = method;
                Due = due;
            }
        }

        internal static List<GameObject> s_Roots = new List<GameObject>();
        internal static List<Component> s_Components = new List<Component>();
        internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static List<Object> s_Destroys = new List<Object>();
        private static HashSet<string> s_PendingClicks = new HashSet<string>();
        private static HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
        internal static HashSet<string> s_Clicks = new HashSet<string>();
        internal static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        private static bool s_Clearing;
        private static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        private const float Frame = 1f / 60f;

        public static IEnumerable<GameObject> AllObjects
        {
            get
            {
                List<GameObject> list = new List<GameObject>();
                foreach (GameObject root in s_Roots)
                    AddTree(root.transform, list);
                return list;
            }
        }

        private static void AddTree(Transform t, List<GameObject> list)
        {
            if (t.m_GameObject.m_Destroyed)
                return;
            list.Add(t.m_GameObject);
            foreach (Transform c in t.m_Children)
                AddTree(c, list);
        }

        public static void Click(string text)
        {
            s_PendingClicks.Add(text);
        }

        public static void PressKey(KeyCode key)
        {
            s_PendingKeys.Add(key);
        }

        // one frame of the player loop
        public static void Step()
        {
            // Each step advances 1/60 s of unscaled time, whatever real time passes; in Unity
            // deltaTime follows the measured length of the frame.
            Time.deltaTime = Frame * Time.timeScale;
            Time.s_Time += Time.deltaTime;
            Time.s_Unscaled += Frame;
            Time.frameCount++;
            s_Clicks = s_PendingClicks;
            s_Keys = s_PendingKeys;
            s_PendingClicks = new HashSet<string>();
            s_PendingKeys = new HashSet<KeyCode>();
            GuiLog.Clear();

            Component[] comps = s_Components.ToArray();
            foreach (Component c in comps)
            {
                if (!c.m_Destroyed && c.m_Live && !c.m_Started)
                {
                    c.m_Started = true;
                    Message(c, "Start");
                }
            }
            // No FixedUpdate or LateUpdate is sent; Unity calls LateUpdate after every Update and
            // FixedUpdate on its physics steps.
            Broadcast(comps, "Update");
            RunCoroutines();
            RunInvokes();
            Broadcast(s_Components.ToArray(), "OnGUI");
            FlushDestroys();
            s_Clicks = new HashSet<string>();
            s_Keys = new HashSet<KeyCode>();
        }

        public static void Run(float seconds)
        {
            double elapsed = 0;
            while (elapsed < seconds - 1e-6)
            {
                Step();
                elapsed += Time.timeScale > 0 ? Time.deltaTime : Frame;
            }
        }

        public static void RunUntilIdle(float maxSeconds)
        {
            double elapsed = 0;
            do
            {
                Step();
                elapsed += Time.timeScale > 0 ? Time.deltaTime : Frame;
            }
            while (!IsIdle() && elapsed < maxSeconds - 1e-6);
        }

        private static bool IsIdle()
        {
            double horizon = Time.s_Time + 1.0;
            foreach (Coroutine c in s_Coroutines)
                if (IsBusy(c, horizon, 0))
                    return false;
            foreach (InvokeEntry e in s_Invokes)
                if (e.Due <= horizon)
                    return false;
            foreach (Func<bool> check in BusyChecks.ToArray())
                if (check())
                    return false;
            return true;
        }

        private static bool IsBusy(Coroutine c, double horizon, int depth)
        {
            if (c.m_Done)
                return false;
            if (c.m_WaitFor != null)
                return c.m_WaitFor.m_Done || depth > 32 || IsBusy(c.m_WaitFor, horizon, depth + 1);
            if (c.m_ResumeTime >= 0)
                return c.m_ResumeTime <= horizon;
            return true;
        }

        // destroys everything at once and resets time and input
        public static void Clear()
        {
            s_Clearing = true;
            try
            {
                for (int pass = 0; pass < 3 && s_Roots.Count > 0; pass++)
                    foreach (GameObject go in s_Roots.ToArray())
                        DestroyNow(go);
            }
            finally
            {
                s_Clearing = false;
            }
            foreach (Component c in s_Components)
                c.m_Destroyed = true;
            s_Roots.Clear();
            s_Components.Clear();
            foreach (Coroutine c in s_Coroutines)
                c.m_Done = true;
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_PendingClicks.Clear();
            s_PendingKeys.Clear();
            s_Clicks.Clear();
            s_Keys.Clear();
            GuiLog.Clear();
            Time.s_Time = 0;
            Time.s_Unscaled = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1f;
            Time.frameCount = 0;
        }

        // ---- messages ----

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            // With ThrowExceptions set, the script's exception escapes to the caller of Step;
            // Unity only logs it and carries on with the frame.
            if (ThrowExceptions && !s_Clearing)
                ExceptionDispatchInfo.Capture(e).Throw();
            Debug.LogException(e);
        }

        // finds an instance method of any visibility, own or inherited, with that many parameters
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + parameters;
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameters)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_Methods[key] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e);
                return null;
            }
        }

        internal static void Message(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, 0);
            if (m == null)
                return;
            // Any message that returns an IEnumerator runs as a coroutine here, Awake and Update
            // included; Unity accepts that only for Start and some event messages.
            IEnumerator routine = Call(c, m, null) as IEnumerator;
            MonoBehaviour mb = c as MonoBehaviour;
            if (routine != null && mb != null && !mb.m_Destroyed)
                mb.StartCoroutine(routine);
        }

        private static void Broadcast(Component[] comps, string name)
        {
            foreach (Component c in comps)
                if (!c.m_Destroyed && c.m_Live && c.m_Started)
                    Message(c, name);
        }

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
        {
            bool received = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MethodInfo m = hasValue ? FindMethod(c.GetType(), name, 1) : FindMethod(c.GetType(), name, 0);
                if (m == null && !hasValue)
                    m = FindMethod(c.GetType(), name, 1);
                if (m == null && hasValue)
                    m = FindMethod(c.GetType(), name, 0);
                if (m == null)
                    continue;
                received = true;
                object[] args = null;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1)
                    args = new[] { Convert(value, ps[0].ParameterType) };
                Call(c, m, args);
            }
            if (!received)
                Debug.LogError("SendMessage " + name + " has no receiver on " + go.name + "!");
        }

        private static object Convert(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum && value is string)
                return Enum.Parse(type, (string)value, true);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }

        // ---- activation ----

        // brings one component's Awake/OnEnable/OnDisable up to date with its object
        internal static void Refresh(Component c)
        {
            if (c.m_Destroyed || c.m_GameObject == null)
                return;
            bool active = c.m_GameObject.activeInHierarchy;
            if (active && !c.m_Awoken)
            {
                c.m_Awoken = true;
                Message(c, "Awake");
                if (c.m_Destroyed)
                    return;
                active = c.m_GameObject.activeInHierarchy;
            }
            bool live = active && c.EnabledSelf;
            if (live && !c.m_Live)
            {
                c.m_Live = true;
                Message(c, "OnEnable");
            }
            else if (!live && c.m_Live)
            {
                c.m_Live = false;
                MonoBehaviour mb = c as MonoBehaviour;
                if (!active && mb != null)
                    mb.StopAllCoroutines();
                Message(c, "OnDisable");
            }
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                Refresh(c);
            foreach (Transform t in go.transform.m_Children.ToArray())
                RefreshTree(t.m_GameObject);
        }

        // ---- destroy ----

        // destroyed at the end of the frame
        internal static void ScheduleDestroy(Object obj)
        {
            if (Object.IsNull(obj))
                return;
            s_Destroys.Add(obj);
        }

        private static void FlushDestroys()
        {
            if (s_Destroys.Count == 0)
                return;
            List<Object> due = s_Destroys;
            s_Destroys = new List<Object>();
            foreach (Object o in due)
                DestroyNow(o);
            s_Components.RemoveAll(c => c.m_Destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
                return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                AddTree(go.transform, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g.m_Components.ToArray())
                    {
                        if (c.m_Live)
                        {
                            c.m_Live = false;
                            Message(c, "OnDisable");
                        }
                    }
                }
                foreach (GameObject g in tree)
                    foreach (Component c in g.m_Components.ToArray())
                        Kill(c);
                foreach (GameObject g in tree)
                    g.m_Destroyed = true;
                go.transform.Attach(null);
                s_Roots.Remove(go);
            }
            else if (comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Can't destroy Transform component of " + comp.name);
                    return;
                }
                if (comp.m_Live)
                {
                    comp.m_Live = false;
                    Message(comp, "OnDisable");
                }
                Kill(comp);
                comp.m_GameObject.m_Components.Remove(comp);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void Kill(Component c)
        {
            if (c.m_Destroyed)
                return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                mb.StopAllCoroutines();
                s_Invokes.RemoveAll(e => e.Owner == mb);
            }
            if (c.m_Awoken)
                Message(c, "OnDestroy");
            c.m_Destroyed = true;
        }

        // ---- coroutines and timers ----

        private static void RunCoroutines()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || c.m_LastFrame == Time.frameCount)
                    continue;
                if (c.m_WaitFor != null && !c.m_WaitFor.m_Done)
                    continue;
                if (c.m_ResumeTime >= 0 && c.m_ResumeTime > Time.s_Time + 1e-5)
                    continue;
                Advance(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (Component comp in s_Components)
            {
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.m_Coroutines.Count > 0)
                    mb.m_Coroutines.RemoveAll(c => c.m_Done);
            }
        }

        // runs a coroutine until its next yield
        internal static void Advance(Coroutine c)
        {
            c.m_LastFrame = Time.frameCount;
            c.m_WaitFor = null;
            c.m_ResumeTime = -1;
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    c.m_Done = true;
                    Report(e);
                    return;
                }
                if (c.m_Done)
                    return;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0)
                        c.m_Done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    c.m_Stack.Push((IEnumerator)y);
                    continue;
                }
                if (y is WaitForSeconds)
                    c.m_ResumeTime = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
                else if (y is Coroutine)
                    c.m_WaitFor = (Coroutine)y;
                // Any other yield, null and WaitForEndOfFrame included, resumes at the next
                // frame's coroutine pass; Unity resumes WaitForEndOfFrame at the end of the same
                // frame and WaitForFixedUpdate after a physics step.
                return;
            }
        }

        private static void RunInvokes()
        {
            if (s_Invokes.Count == 0)
                return;
            List<InvokeEntry> due = s_Invokes.FindAll(e => e.Due <= Time.s_Time + 1e-5);
            due.Sort((a, b) => a.Due.CompareTo(b.Due));
            foreach (InvokeEntry e in due)
            {
                if (!s_Invokes.Remove(e))
                    continue;
                if (e.Owner.m_Destroyed)
                    continue;
                MethodInfo m = FindMethod(e.Owner.GetType(), e.Method, 0);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
                else
                    Call(e.Owner, m, null);
            }
        }
    }
}
