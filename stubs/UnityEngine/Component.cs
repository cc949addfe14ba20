// Stand-in for the Unity engine (Component, Behaviour, MonoBehaviour): Awake/OnEnable/Start/OnDisable,
// Invoke and CancelInvoke by name, coroutines, and messages called by name, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        /// <summary>
        /// A tag that is not defined just compares unequal here, while Unity reports it as an
        /// error.
        /// </summary>
        public bool CompareTag(string t) { return gameObject.tag == t; }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        internal virtual void ResetEngineState() { }
        internal virtual void Wake() { }
        internal virtual void Sleep() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, live;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (value) Wake(); else Sleep();
            }
        }

        internal override void ResetEngineState() { awoken = live = false; }
        internal override void Wake()
        {
            if (!gameObject.activeInHierarchy || destroyed) return;
            if (!awoken) { awoken = true; OnAwake(); }
            if (isEnabled && !live && gameObject.activeInHierarchy) { live = true; OnEnabled(); }
        }
        internal override void Sleep()
        {
            if (!live) return;
            live = false;
            OnDisabled();
        }
        internal virtual void OnAwake() { }
        internal virtual void OnEnabled() { }
        internal virtual void OnDisabled() { }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;
        internal List<Invocation> invokes = new List<Invocation>();
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override void ResetEngineState()
        {
            base.ResetEngineState();
            started = false;
            invokes = new List<Invocation>();
            coroutines = new List<Coroutine>();
        }
        internal override void OnAwake() { Call("Awake", null); }
        internal override void OnEnabled() { Call("OnEnable", null); }
        internal override void OnDisabled()
        {
            Call("OnDisable", null);
            if (!gameObject.activeInHierarchy) coroutines.Clear();
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message by name, as Unity does; an exception is logged and the caller goes on.</summary>
        internal object Call(string name, object arg)
        {
            MethodInfo m = Method(GetType(), name);
            if (m == null) return null;
            try
            {
                object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && name == "Start") StartCoroutine(routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        public void Invoke(string methodName, float time) { invokes.Add(new Invocation { name = methodName, due = Time.time + time }); }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.name == methodName); }

        internal void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.time || !invokes.Contains(i) || destroyed) continue;
                invokes.Remove(i);
                Call(i.name, null);
            }
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Method(GetType(), methodName).Invoke(this, null)); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartCoroutine((IEnumerator)Method(GetType(), methodName).Invoke(this, new[] { value }));
        }
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine(routine);
            coroutines.Add(c);
            c.Step();
            return c;
        }
        /// <summary>
        /// Matches by the name kept on each Coroutine, whichever overload started it, while Unity's
        /// string overload stops only coroutines that were started with a method name.
        /// </summary>
        public void StopCoroutine(string methodName) { coroutines.RemoveAll(c => c.name == methodName); }
        public void StopCoroutine(IEnumerator routine) { coroutines.RemoveAll(c => c.root == routine); }
        public void StopCoroutine(Coroutine routine) { coroutines.Remove(routine); }

        internal void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (coroutines.Contains(c) && c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    internal class Invocation
    {
        public string name;
        public float due;
    }

    public class YieldInstruction { }
    public class CustomYieldInstruction : YieldInstruction
    {
        /// <summary>
        /// Virtual and false here, so a subclass that does not override it never waits; in Unity
        /// keepWaiting is abstract.
        /// </summary>
        public virtual bool keepWaiting { get { return false; } }
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly IEnumerator root;
        internal readonly string name;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float resumeAt;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            root = routine;
            name = routine.GetType().Name.Split('>')[0].TrimStart('<');
            stack.Push(routine);
        }

        internal bool Ready()
        {
            switch (waitingFor)
            {
                case WaitForSeconds _: return Time.time >= resumeAt;
                case Coroutine c: return c.done;
                case CustomYieldInstruction y: return !y.keepWaiting;
                default: return true;
            }
        }

        internal void Step()
        {
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                waitingFor = top.Current;
                if (waitingFor is IEnumerator nested) { stack.Push(nested); continue; }
                if (waitingFor is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
            done = true;
        }
    }
}
