// Stand-in for Unity's player loop, written for this project. EngineLoop is not Unity API: the host and the
// tests call EngineLoop.RunFrame() to run one frame, and the library stand-ins hook their frame callbacks here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>The fixed real time one frame takes, before timeScale.</summary>
        public const float FrameStep = 1f / 60f;

        class State
        {
            public bool awoken;
            public bool enabledCalled;
            public bool started;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public Coroutine handle;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waitingOn;
            public float waitUntil;
            public bool isInvoke;
            public bool done;
        }

        static readonly Dictionary<Object, State> states = new Dictionary<Object, State>();
        static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(Object obj, float at)> delayedDestroy = new List<(Object, float)>();
        static readonly FrameSynchronizationContext context = new FrameSynchronizationContext();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs after FixedUpdate and before the MonoBehaviours' Update.</summary>
        public static event Action BeforeUpdate;
        /// <summary>Runs after the MonoBehaviours' Update and the coroutines (UniRx EveryUpdate, UniTask, tweens).</summary>
        public static event Action Updating;
        /// <summary>Runs after the MonoBehaviours' LateUpdate.</summary>
        public static event Action LateUpdating;
        /// <summary>Runs at the end of the frame, after pending destroys.</summary>
        public static event Action EndOfFrame;
        /// <summary>Raised for each GameObject and component as it is destroyed (UniRx's AddTo listens here).</summary>
        public static event Action<Object> ObjectDestroyed;
        /// <summary>Runs when the stand-in is reset for a new run.</summary>
        public static event Action Resetting;

        public static SynchronizationContext Context => context;

        /// <summary>Runs <paramref name="count"/> frames.</summary>
        public static void RunFrames(int count)
        {
            for (var i = 0; i < count; i++) RunFrame();
        }

        /// <summary>Runs frames until the condition holds, at most <paramref name="maxFrames"/>; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 2000)
        {
            for (var i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                RunFrame();
            }
            return condition();
        }

        /// <summary>Runs one frame of the game.</summary>
        public static void RunFrame()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            // Time moves a fixed 1/60 s per frame in this stub, unlike Unity, whose deltaTime
            // follows the real time the frame took.
            Time.Advance(FrameStep);
            SceneManager.ProcessPending();
            RunPendingStarts();
            // FixedUpdate runs exactly once per frame in this stub, unlike Unity, which runs it
            // zero or more times to keep up with the fixed timestep.
            foreach (var mb in LiveBehaviours()) Call(mb, "FixedUpdate");
            BeforeUpdate?.Invoke();
            MouseEvents.Send();
            RunPendingStarts();
            foreach (var mb in LiveBehaviours()) Call(mb, "Update");
            StepRoutines(false);
            context.Drain();
            Updating?.Invoke();
            context.Drain();
            foreach (var mb in LiveBehaviours()) Call(mb, "LateUpdate");
            LateUpdating?.Invoke();
            StepRoutines(true);
            context.Drain();
            ProcessDestroys();
            EndOfFrame?.Invoke();
            context.Drain();
            Input.EndFrame();
        }

        /// <summary>Destroys every object and clears all engine state, for a fresh run in the same process.</summary>
        public static void Reset()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            foreach (var go in GameObject.AllLive().Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            states.Clear();
            pendingStarts.Clear();
            routines.Clear();
            pendingDestroy.Clear();
            delayedDestroy.Clear();
            context.Clear();
            Time.ResetClock();
            Input.ResetState();
            // Each run draws the same random numbers, as a game that seeds its generator does.
            Random.InitState(0);
            Resetting?.Invoke();
        }

        static List<MonoBehaviour> LiveBehaviours() =>
            GameObject.AllLive()
                .Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(mb => !mb.isDestroyed && mb.enabled && StateOf(mb).started)
                .ToList();

        static State StateOf(Object o)
        {
            if (!states.TryGetValue(o, out var s)) states[o] = s = new State();
            return s;
        }

        public static object CreateInstance(Type type) => Activator.CreateInstance(type, true);

        internal static void OnComponentAdded(Component component)
        {
            var go = component.gameObject;
            if (go.isDormant || !(component is MonoBehaviour mb)) return;
            if (go.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            var s = StateOf(mb);
            if (!s.awoken)
            {
                s.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.isDestroyed || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled && !s.enabledCalled)
            {
                s.enabledCalled = true;
                Call(mb, "OnEnable");
                if (!s.started && !pendingStarts.Contains(mb)) pendingStarts.Add(mb);
            }
        }

        static void Sleep(MonoBehaviour mb)
        {
            var s = StateOf(mb);
            if (!s.enabledCalled) return;
            s.enabledCalled = false;
            Call(mb, "OnDisable");
        }

        /// <summary>Brings a hierarchy that was assembled dormant (a prefab copy) into the running game.</summary>
        internal static void Place(GameObject root)
        {
            foreach (var t in root.transform.SelfAndDescendants())
            {
                t.gameObject.isDormant = false;
                GameObject.Register(t.gameObject);
            }
            OnActivityChanged(root.transform.SelfAndDescendants().Select(t => (t.gameObject, false)).ToList());
        }

        internal static void OnActivityChanged(List<(GameObject go, bool active)> before)
        {
            foreach (var (go, wasActive) in before)
            {
                if (go.isDestroyed) continue;
                var now = go.activeInHierarchy;
                if (now == wasActive) continue;
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.isDestroyed) continue;
                    if (now) Wake(mb);
                    else Sleep(mb);
                }
                if (!now) routines.Where(r => r.owner != null && r.owner.gameObject == go).ToList().ForEach(r => r.done = true);
            }
        }

        internal static void OnEnabledChanged(Behaviour b, bool value)
        {
            if (!(b is MonoBehaviour mb) || b.gameObject == null || b.gameObject.isDormant || !b.gameObject.activeInHierarchy) return;
            if (value) Wake(mb);
            else Sleep(mb);
        }

        static void RunPendingStarts()
        {
            while (pendingStarts.Count > 0)
            {
                var batch = pendingStarts.ToList();
                pendingStarts.Clear();
                foreach (var mb in batch)
                {
                    var s = StateOf(mb);
                    if (s.started || mb.isDestroyed) continue;
                    if (!mb.isActiveAndEnabled)
                    {
                        continue;
                    }
                    s.started = true;
                    Call(mb, "Start");
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t > 0) delayedDestroy.Add((obj, Time.time + t));
            else if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        static void ProcessDestroys()
        {
            foreach (var d in delayedDestroy.Where(d => d.at <= Time.time).ToList())
            {
                delayedDestroy.Remove(d);
                pendingDestroy.Add(d.obj);
            }
            while (pendingDestroy.Count > 0)
            {
                var batch = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.isDestroyed) return;
            switch (obj)
            {
                case GameObject go:
                    var tree = go.transform.SelfAndDescendants().Reverse().ToList();
                    foreach (var t in tree)
                    foreach (var c in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                        Sleep(c);
                    foreach (var t in tree)
                    {
                        foreach (var c in t.gameObject.components.ToList()) DestroyComponent(c, false);
                        t.gameObject.isDestroyed = true;
                        GameObject.Unregister(t.gameObject);
                        t.gameObject.OnDestroyedByEngine();
                        ObjectDestroyed?.Invoke(t.gameObject);
                    }
                    go.transform.DetachFromParentSilently();
                    break;
                case Transform tr:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component c:
                    DestroyComponent(c, true);
                    break;
                default:
                    obj.isDestroyed = true;
                    if (states.ContainsKey(obj)) Call(obj, "OnDestroy");
                    obj.OnDestroyedByEngine();
                    ObjectDestroyed?.Invoke(obj);
                    break;
            }
        }

        static void DestroyComponent(Component c, bool remove)
        {
            if (c.isDestroyed) return;
            if (c is MonoBehaviour mb)
            {
                Sleep(mb);
                var s = StateOf(mb);
                if (s.awoken) Call(mb, "OnDestroy");
                routines.Where(r => r.owner == mb).ToList().ForEach(r => r.done = true);
                pendingStarts.Remove(mb);
            }
            c.isDestroyed = true;
            c.OnDestroyedByEngine();
            ObjectDestroyed?.Invoke(c);
            states.Remove(c);
            if (remove && !(c is Transform)) c.gameObject.components.Remove(c);
        }

        // ---- messages -------------------------------------------------------------------------------------------

        static MethodInfo FindMethod(Type type, string name)
        {
            var key = (type, name);
            if (methodCache.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                    .OrderBy(x => x.GetParameters().Length)
                    .FirstOrDefault();
                if (m != null) break;
            }
            methodCache[key] = m;
            return m;
        }

        static void Call(Object target, string name) => InvokeMessage(target, name, null);

        /// <summary>Calls a Unity message (Awake, OnTriggerEnter, OnMouseDown, …) by name; returns whether the target has it.</summary>
        public static bool InvokeMessage(Object target, string name, object arg)
        {
            var m = FindMethod(target.GetType(), name);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                var result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            return true;
        }

        // ---- coroutines -----------------------------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, bool isInvoke = false)
        {
            var r = new Routine { owner = owner, handle = new Coroutine(), isInvoke = isInvoke };
            r.stack.Push(routine);
            if (owner != null && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                r.handle.isDone = true;
                return r.handle;
            }
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        static void Finish(Routine r)
        {
            r.done = true;
            r.handle.isDone = true;
            routines.Remove(r);
        }

        static bool IsWaiting(Routine r, bool endOfFrame)
        {
            switch (r.waitingOn)
            {
                case null: return false;
                case WaitForEndOfFrame _: return !endOfFrame;
                case WaitForSeconds _: return Time.time < r.waitUntil;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup < r.waitUntil;
                case CustomYieldInstruction c: return c.keepWaiting;
                case Coroutine c: return !c.isDone;
                case AsyncOperation op: return !op.isDone;
                // WaitForFixedUpdate lands here and resumes in the next Update step in this stub,
                // unlike Unity, which resumes it after FixedUpdate.
                default: return false;
            }
        }

        static void StepRoutines(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
            {
                if (r.done) { Finish(r); continue; }
                if (r.waitingOn == null && endOfFrame) continue;
                if (r.waitingOn is WaitForEndOfFrame && !endOfFrame) continue;
                if (IsWaiting(r, endOfFrame)) continue;
                Advance(r);
            }
        }

        static void Advance(Routine r)
        {
            while (!r.done)
            {
                if (r.stack.Count == 0)
                {
                    Finish(r);
                    return;
                }
                var top = r.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(r);
                    return;
                }
                if (!moved)
                {
                    r.stack.Pop();
                    continue;
                }
                var y = top.Current;
                r.waitingOn = y;
                switch (y)
                {
                    case IEnumerator nested when !(y is CustomYieldInstruction):
                        r.stack.Push(nested);
                        r.waitingOn = null;
                        continue;
                    case WaitForSeconds w:
                        r.waitUntil = Time.time + w.seconds;
                        break;
                    case WaitForSecondsRealtime w:
                        r.waitUntil = Time.realtimeSinceStartup + w.waitTime;
                        break;
                }
                return;
            }
        }

        // ---- synchronization context ----------------------------------------------------------------------------

        sealed class FrameSynchronizationContext : SynchronizationContext
        {
            readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)>();
            readonly object gate = new object();

            public override void Post(SendOrPostCallback d, object state)
            {
                lock (gate) queue.Enqueue((d, state));
            }

            /// <summary>
            /// The callback runs at once on the calling thread in this stub, unlike Unity's
            /// context, which waits for the main thread when Send comes from another thread.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => d(state);

            public override SynchronizationContext CreateCopy() => this;

            public void Clear()
            {
                lock (gate) queue.Clear();
            }

            public void Drain()
            {
                while (true)
                {
                    (SendOrPostCallback d, object state) item;
                    lock (gate)
                    {
                        if (queue.Count == 0) return;
                        item = queue.Dequeue();
                    }
                    try
                    {
                        item.d(item.state);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool isDone;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public virtual void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime { get; set; }
        float? until;

        public WaitForSecondsRealtime(float time) => waitTime = time;

        public override bool keepWaiting
        {
            get
            {
                // The end time is set once and never cleared in this stub, unlike Unity, which
                // clears it when the wait ends so the same instance waits again when yielded
                // again.
                until ??= Time.realtimeSinceStartup + waitTime;
                return Time.realtimeSinceStartup < until;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate) => this.predicate = predicate;

        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate) => this.predicate = predicate;

        public override bool keepWaiting => predicate();
    }
}
