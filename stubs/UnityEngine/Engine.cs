// Stand-in for the Unity engine's player loop: a frame loop on a virtual clock (Time.time),
// Awake/Start/Update called by name (even when private), coroutines (null, WaitForSeconds,
// WaitUntil, AsyncOperation, nested routines), Invoke and delayed calls, and the scene list.
// The host program (or a test) drives it with Engine.Step / Engine.Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each Step adds exactly this to Time.time, so the clock does not follow real time, unlike
        /// Unity, where frame length varies.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
        static readonly List<Component> pendingAwake = new List<Component>();
        static bool building;
        /// <summary>Called once a frame after the scripts' Update (iTween uses it).</summary>
        public static event Action FrameHooks;
        /// <summary>Exceptions thrown by scripts during the loop (Unity logs them and goes on).</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void Unregister(GameObject go) { objects.Remove(go); }
        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.isAsset && !g.destroyed).ToList(); }
        public static IEnumerable<GameObject> Roots { get { return SceneObjects().Where(g => g.transform.parent == null); } }

        /// <summary>Takes a built object out of the scene: it becomes an asset (a prefab) that only Instantiate copies.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isAsset = true;
            foreach (Transform c in go.transform) MakePrefab(c.gameObject);
            return go;
        }

        /// <summary>Builds a scene: Awake runs after the whole builder, as when Unity loads a scene.</summary>
        public static void Build(Action builder)
        {
            building = true;
            try { builder(); }
            finally { building = false; }
            var list = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (var c in list) Awake(c);
        }

        internal static void AwakeComponent(Component c)
        {
            if (building) pendingAwake.Add(c); else Awake(c);
        }

        internal static void AwakeTree(GameObject go)
        {
            foreach (var c in go.components.ToList()) AwakeComponent(c);
            foreach (Transform child in go.transform) AwakeTree(child.gameObject);
        }

        static void Awake(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || mb.engineAwoken || mb.gameObject.isAsset || !mb.gameObject.activeInHierarchy) return;
            mb.engineAwoken = true;
            Protect(() => CallOn(mb, "Awake", null, false));
        }

        public static void Reset()
        {
            foreach (var go in objects.ToList()) go.DestroyNow();
            objects.Clear();
            routines.Clear();
            timers.Clear();
            pendingAwake.Clear();
            Errors.Clear();
            Time.time = 0f;
            SceneManagement.SceneManager.Reset();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            Time.time += FrameTime;
            Time.frameCount++;
            SceneManagement.SceneManager.FinishPendingLoad();

            // Step itself runs only Awake, Start and Update on the scripts, while Unity also calls
            // FixedUpdate and LateUpdate.
            var behaviours = Behaviours();
            foreach (var mb in behaviours.Where(b => !b.engineAwoken).ToList()) Awake(mb);
            foreach (var mb in behaviours)
            {
                if (mb.engineStarted || !mb.isActiveAndEnabled) continue;
                mb.engineStarted = true;
                Protect(() =>
                {
                    var r = CallOn(mb, "Start", null, false) as IEnumerator;
                    if (r != null) StartCoroutine(mb, r);
                });
            }
            foreach (var mb in behaviours)
            {
                if (mb.engineStarted && mb.isActiveAndEnabled) Protect(() => CallOn(mb, "Update", null, false));
            }

            var due = timers.Where(t => t.Key <= Time.time + 1e-5f).ToList();
            foreach (var t in due) { timers.Remove(t); Protect(t.Value); }

            foreach (var co in routines.ToList())
            {
                if (!routines.Contains(co)) continue;
                if (!co.Ready()) continue;
                Advance(co);
            }
            if (FrameHooks != null) Protect(FrameHooks);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in SceneObjects())
                foreach (var c in go.components)
                    if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        internal static void Protect(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Errors.Add(inner);
                Console.WriteLine("[error] " + inner.GetType().Name + ": " + inner.Message + "\n" + inner.StackTrace);
            }
        }

        internal static void Schedule(float delay, Action a)
        {
            timers.Add(new KeyValuePair<float, Action>(Time.time + delay, a));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            routines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co == null) return;
            co.done = true;
            routines.Remove(co);
        }

        static void Advance(Coroutine co)
        {
            co.wait = null;
            while (true)
            {
                if (!Object.IsAlive(co.owner) || !co.owner.gameObject.activeInHierarchy) { StopCoroutine(co); return; }
                var top = co.stack.Peek();
                bool moved = false;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Protect(() => { throw e; }); StopCoroutine(co); return; }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { StopCoroutine(co); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) co.wait = Time.time + ((WaitForSeconds)y).seconds - 1e-5f;
                else co.wait = y;
                co.since = Time.frameCount;
                return;
            }
        }

        internal static object CallOn(Component target, string method, object arg, bool warn = true)
        {
            for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0) return m.Invoke(target, null);
                    if (ps.Length == 1) return m.Invoke(target, new[] { arg });
                }
            }
            if (warn) Debug.LogWarning("SendMessage " + method + " has no receiver on " + target.name);
            return null;
        }

        /// <summary>
        /// Unity's SendMessage calls the method on every MonoBehaviour of the object, but here only
        /// the first component that declares it is called.
        /// </summary>
        internal static void CallByName(GameObject go, string method, object arg)
        {
            foreach (var c in go.components.ToList())
            {
                if (!(c is MonoBehaviour)) continue;
                if (HasMethod(c, method)) { CallOn(c, method, arg); return; }
            }
            Debug.LogWarning("SendMessage " + method + " has no receiver on " + go.name);
        }

        static bool HasMethod(Component c, string method)
        {
            for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                if (t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Any(m => m.Name == method)) return true;
            return false;
        }

        internal static void UnloadScene()
        {
            foreach (var go in Roots.ToList()) if (!go.keepOnLoad) go.DestroyNow();
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int since;
        internal bool done;

        internal bool Ready()
        {
            if (Time.frameCount <= since) return false;
            if (wait == null) return true;
            if (wait is float) return Time.time >= (float)wait;
            if (wait is WaitUntil) return ((WaitUntil)wait).predicate();
            if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
            if (wait is Coroutine) return ((Coroutine)wait).done;
            return true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class Time
    {
        /// <summary>
        /// Only time and frameCount are kept, unlike Unity's Time, which also offers deltaTime and
        /// more.
        /// </summary>
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }
}
