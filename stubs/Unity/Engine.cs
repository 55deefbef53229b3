// Stand-in for Unity's player loop: the host calls Engine.Step with the frame's delta time. A frame
// runs posted async continuations, Start, Update, coroutines, tweens, LateUpdate, the end-of-frame
// work (layout passes) and deferred Destroy calls, in that order.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Runs each frame of the stub's loop: Step installs the frame context, then Frame advances
    /// Time and sends Start, Update and LateUpdate by reflection, resumes coroutines and empties
    /// the destroy queue. The activation calls turn enable and active changes into Awake, OnEnable,
    /// OnDisable and OnDestroy.
    /// </summary>
    public static class Engine
    {
        private static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static List<Coroutine> coroutines = new List<Coroutine>();
        private static List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs after LateUpdate each frame (the canvas's layout pass, tweens are before).</summary>
        public static event Action EndOfFrame;
        internal static event Action Tick;

        public static FrameSynchronizationContext Context { get; } = new FrameSynchronizationContext();

        /// <summary>
        /// Forgets every object, coroutine and tween; async work still pending keeps its place in the
        /// frame context.
        /// </summary>
        public static void Reset()
        {
            behaviours = new List<MonoBehaviour>();
            coroutines = new List<Coroutine>();
            toDestroy = new List<Object>();
            EndOfFrame = null;
            Tick = null;
            Time.Reset();
            ResetHooks?.Invoke();
        }

        internal static event Action ResetHooks;

        /// <summary>
        /// One frame. The game's code runs with the frame context as the thread's context, so what it
        /// awaits comes back in a later frame, as on Unity's main thread.
        /// </summary>
        public static void Step(float deltaTime)
        {
            SynchronizationContext caller = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(Context);
            try
            {
                Frame(deltaTime);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(caller);
            }
        }

        static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Context.RunPending();
            foreach (MonoBehaviour m in behaviours.ToList())
                if (!m.started && m.isActiveAndEnabled && m.awoken)
                {
                    m.started = true;
                    Send(m, "Start");
                }
            foreach (MonoBehaviour m in behaviours.ToList())
                if (m.started && m.isActiveAndEnabled) Send(m, "Update");
            foreach (Coroutine c in coroutines.ToList()) c.Resume();
            coroutines.RemoveAll(c => c.done);
            Tick?.Invoke();
            foreach (MonoBehaviour m in behaviours.ToList())
                if (m.started && m.isActiveAndEnabled) Send(m, "LateUpdate");
            EndOfFrame?.Invoke();
            List<Object> pending = toDestroy;
            toDestroy = new List<Object>();
            foreach (Object o in pending) Object.DestroyImmediate(o);
            behaviours.RemoveAll(m => m.destroyed);
        }

        /// <summary>Steps frames of the given size until the time has passed.</summary>
        public static void Run(float seconds, float frame = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-6f; t += frame) Step(frame);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour m) behaviours.Add(m);
        }

        internal static void DestroyLater(Object o) => toDestroy.Add(o);

        internal static void Activate(Component c)
        {
            if (!(c is MonoBehaviour m) || c.destroyed) return;
            if (!m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
        }

        internal static void Deactivate(MonoBehaviour m, bool destroying)
        {
            if (m.awoken && m.enabled && m.gameObject.activeInHierarchy)
            {
                // Setting a script's enabled flag to false stops its coroutines here, and
                // Coroutine.Resume also ends any whose owner is not active and enabled. In Unity,
                // only deactivating the GameObject or destroying the script stops them.
                StopCoroutines(m);
                Send(m, "OnDisable");
            }
            if (destroying && m.awoken) Send(m, "OnDestroy");
        }

        internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
        {
            if (nowActive) go.ActivateTree();
            else DeactivateTree(go);
        }

        static void DeactivateTree(GameObject go)
        {
            if (!go.activeSelf && go.transform.parent != null && !go.transform.parent.gameObject.activeInHierarchy) { }
            foreach (Component c in go.Components.ToList())
                if (c is MonoBehaviour m && m.awoken && m.enabled)
                {
                    StopCoroutines(m);
                    Send(m, "OnDisable");
                }
            foreach (Transform child in go.transform.Children.ToList())
                if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
        }

        /// <summary>Calls a Unity message (Awake, Start, Update, OnValidate...) if the script has it.</summary>
        public static void Send(MonoBehaviour m, string message)
        {
            MethodInfo method = FindMessage(m.GetType(), message);
            if (method == null) return;
            try
            {
                // Messages are found only as parameterless methods, and their return value is
                // dropped. An IEnumerator Start therefore never runs as a coroutine here, while
                // Unity starts it as one.
                method.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo FindMessage(Type type, string name)
        {
            lock (messages)
            {
                if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                return messages[(type, name)] = found;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            c.Resume();
            return c;
        }

        internal static void StopCoroutine(Coroutine c)
        {
            if (c != null) c.done = true;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner) c.done = true;
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private float resumeAt;
        private Func<bool> waitingOn;
        private int lastFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Resume()
        {
            if (done) return;
            // Here a coroutine ends silently on a disabled script or an inactive object. Unity
            // runs it for a disabled script and logs an error for an inactive object.
            if (!owner || !owner.isActiveAndEnabled) { done = true; return; }
            if (lastFrame == Time.frameCount || Time.time < resumeAt - 1e-6f) return;
            if (waitingOn != null && waitingOn()) return;
            waitingOn = null;
            lastFrame = Time.frameCount;
            try
            {
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext())
                    {
                        stack.Pop();
                        continue;
                    }
                    switch (top.Current)
                    {
                        case WaitForSeconds w:
                            resumeAt = Time.time + w.seconds;
                            return;
                        case Coroutine other:
                            waitingOn = () => !other.done;
                            return;
                        case AsyncOperation op:
                            waitingOn = () => !op.isDone;
                            return;
                        case IEnumerator nested:
                            stack.Push(nested);
                            continue;
                        default:
                            return;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            done = true;
        }
    }

    /// <summary>Posted continuations (async/await) run on the main thread inside the next frame.</summary>
    public sealed class FrameSynchronizationContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state) => queue.Enqueue((d, state));

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override SynchronizationContext CreateCopy() => this;

        internal void RunPending()
        {
            int count = queue.Count;
            for (int i = 0; i < count && queue.TryDequeue(out var item); i++)
            {
                try
                {
                    item.Item1(item.Item2);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }

        internal static void Reset()
        {
            deltaTime = 0;
            time = 0;
            frameCount = 0;
        }
    }

    public static class Application
    {
        /// <summary>True while the host runs the game.</summary>
        public static bool isPlaying { get; set; } = true;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, settable sizes here, while in Unity width and height are read-only and
        /// follow the actual window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Out.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Console.Out.WriteLine("Exception: " + e);
    }
}
