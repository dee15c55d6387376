// Stand-in for the Unity player loop: the host's handle (Engine), Time, coroutines and message calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the engine stand-in. Step() runs one frame: Start, Update, tweens,
    /// coroutines, LateUpdate, rendering (screen clear and UI rebuild), end-of-frame coroutines, then
    /// destruction. Time moves by a fixed step and never sleeps.
    /// </summary>
    public static class Engine
    {
        public const float StepSeconds = 0.02f;

        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        /// <summary>Runs after the behaviours' Update each frame (tweens).</summary>
        internal static event Action OnUpdate;
        /// <summary>Runs when the frame renders, after LateUpdate (UI rebuild).</summary>
        internal static event Action OnRender;
        /// <summary>Runs on Reset so that other stand-ins drop their state.</summary>
        internal static event Action OnReset;

        internal static void Register(GameObject go) { s_GameObjects.Add(go); }
        internal static void Unregister(GameObject go) { s_GameObjects.Remove(go); }
        internal static void Register(MonoBehaviour mb) { s_Behaviours.Add(mb); }
        internal static void Unregister(MonoBehaviour mb) { s_Behaviours.Remove(mb); StopCoroutines(mb); }
        internal static GameObject[] AllGameObjects() { return s_GameObjects.ToArray(); }
        internal static void DestroyLater(Object obj, float at) { s_Destroy.Add(new KeyValuePair<Object, float>(obj, at)); }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.Advance(StepSeconds);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Started && Runs(mb))
                {
                    mb.m_Started = true;
                    Invoke(mb, "Start", null);
                }
            }
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && Runs(mb)) { Invoke(mb, "Update", null); }
            }
            OnUpdate?.Invoke();
            RunCoroutines(false);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && Runs(mb)) { Invoke(mb, "LateUpdate", null); }
            }
            Screen.Clear();
            OnRender?.Invoke();
            RunCoroutines(true);
            // Pending destruction runs here, after rendering and the end-of-frame coroutines,
            // whereas Unity destroys such objects after the Update loop and before rendering.
            foreach (KeyValuePair<Object, float> d in s_Destroy.ToArray())
            {
                if (d.Value <= Time.time + 1E-5f)
                {
                    s_Destroy.Remove(d);
                    Object.DestroyImmediate(d.Key);
                }
            }
        }

        static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_IsEnabledNow && mb.gameObject.activeInHierarchy; }

        /// <summary>Calls the [RuntimeInitializeOnLoadMethod] methods, as Unity does after the first scene loads.</summary>
        public static void AfterSceneLoad()
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Only assemblies that reference the engine can carry the attribute (others may not even load their attributes).
                if (asm.IsDynamic || (asm != typeof(Engine).Assembly && !Array.Exists(asm.GetReferencedAssemblies(), n => n.Name == typeof(Engine).Assembly.GetName().Name))) { continue; }
                Type[] types;
                try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
                foreach (Type t in types)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        var a = m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>();
                        if (a != null && a.loadType == RuntimeInitializeLoadType.AfterSceneLoad) { m.Invoke(null, null); }
                    }
                }
            }
        }

        /// <summary>Empties the scene, coroutines, tweens and Time for the next run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components) { c.m_Destroyed = true; }
            }
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Destroy.Clear();
            Time.Reset();
            Screen.Clear();
            OnReset?.Invoke();
        }

        /// <summary>Calls a message (public or private, up the class chain) with no argument or the given one.</summary>
        internal static void Invoke(Behaviour target, string message, object arg)
        {
            Type type = target.GetType();
            string key = type.AssemblyQualifiedName + ":" + message;
            if (!s_Methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == message && m.GetParameters().Length <= 1) { method = m; break; }
                    }
                }
                s_Methods[key] = method;
            }
            if (method == null) { return; }
            object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
            object result;
            try
            {
                result = method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, an exception in a message is logged and the frame goes on.
                Debug.LogException(e.InnerException);
                return;
            }
            if (result is IEnumerator routine) { StartCoroutine((MonoBehaviour)target, routine); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            s_Coroutines.Add(c);
            c.Advance();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner == owner) { c.Stop(); }
            }
        }

        internal static void Stopped(Coroutine c) { s_Coroutines.Remove(c); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done && c.Ready(endOfFrame)) { c.Advance(); }
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSecondsRealtime(float time) { m_Seconds = time; }
    }

    /// <summary>A running coroutine: a stack of enumerators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        object m_Wait;
        int m_Frame;
        float m_ResumeAt;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Stack.Push(routine);
        }

        internal void Stop()
        {
            m_Done = true;
            Engine.Stopped(this);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (m_Wait is WaitForEndOfFrame) { return endOfFrame; }
            if (endOfFrame || Time.frameCount <= m_Frame) { return false; }
            if (m_Wait is WaitForSeconds) { return Time.time + 1E-5f >= m_ResumeAt; }
            if (m_Wait is WaitForSecondsRealtime) { return Time.realtimeSinceStartup + 1E-5f >= m_ResumeAt; }
            if (m_Wait is Coroutine other) { return other.m_Done; }
            return true;
        }

        internal void Advance()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (!more)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { Stop(); }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { m_Stack.Push(nested); continue; }
                m_Wait = y;
                m_Frame = Time.frameCount;
                if (y is WaitForSeconds ws) { m_ResumeAt = Time.time + ws.m_Seconds; }
                else if (y is WaitForSecondsRealtime wr) { m_ResumeAt = Time.realtimeSinceStartup + wr.m_Seconds; }
                return;
            }
        }
    }

    public static class Time
    {
        static double s_Time, s_Unscaled;

        public static float timeScale = 1f;
        public static int frameCount { get; private set; }
        public static float deltaTime { get; private set; }
        public static float time { get { return (float)s_Time; } }
        public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }

        internal static void Advance(float step)
        {
            frameCount++;
            deltaTime = step * timeScale;
            // Real time here is the frame count times the fixed step, so it reads 1.0 after 50
            // frames, unlike Unity, where realtimeSinceStartup follows the wall clock.
            s_Unscaled = frameCount * (double)step;
            s_Time += (double)deltaTime;
        }

        internal static void Reset()
        {
            s_Time = s_Unscaled = 0;
            frameCount = 0;
            deltaTime = 0f;
            timeScale = 1f;
        }
    }

    /// <summary>
    /// Only AfterSceneLoad exists in this stub, while Unity's enum also has BeforeSceneLoad and
    /// other earlier stages.
    /// </summary>
    public enum RuntimeInitializeLoadType
    {
        AfterSceneLoad
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeLoadType loadType { get; private set; }
        /// <summary>
        /// This stub has no parameterless constructor, unlike Unity, where the attribute given
        /// without arguments means AfterSceneLoad.
        /// </summary>
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { this.loadType = loadType; }
    }
}
