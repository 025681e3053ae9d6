// Part of the Unity engine stand-in: the frame loop (messages, coroutines, deferred destruction, posted actions).
//
// PREFABS. A prefab is an ordinary GameObject marked as a template: `go.isPrefab == true` (or any ancestor's).
// Prefab parts never get messages (no Awake/Start/Update/FixedUpdate/OnGUI, no coroutine steps, not in
// LiveBehaviours/Broadcast) and FindObjectsOfType does not see them; Instantiate(prefab) makes live clones
// (isPrefab false) that get Awake at once and Start before their first Update. Two ways to make one:
//   Engine.BuildingPrefabs = true;  ...new GameObject(...), AddComponent, set fields...;  Engine.BuildingPrefabs = false;
//     (every GameObject created while the flag is true, clones included, is a prefab), or
//   new GameObject("Bolt").MarkPrefab()  before adding components (children parented under it count as prefab too).
// Inactive objects (SetActive(false)) get no messages either; their pending Awake runs when they become active.
//
// Exceptions thrown by game methods called from the loop are written to stderr and counted (ErrorCount,
// LastError); the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>While true, new GameObjects (also Instantiate clones) are prefab templates. See the top of this file.</summary>
        public static bool BuildingPrefabs;

        // The game parses its tables with the invariant culture, as the Unity 4 player's runtime does on every system.
        static Engine()
        {
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        }
        public static int frameCount;
        public static int ErrorCount;
        public static Exception LastError;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static double fixedAcc;

        // ---- the frame ----
        public static void Step()
        {
            frameCount++;
            Time.dt = Time.FrameTime * Time.timeScale;
            Time.t += Time.dt;
            Time.real += Time.FrameTime;

            Input.BeginFrame();

            for (int n = posted.Count; n > 0 && posted.TryDequeue(out var a); n--)
                try { a(); } catch (Exception e) { Report(e); }

            RunStarts();

            fixedAcc += Time.dt;
            float dt = Time.dt;
            Time.dt = Time.fixedDeltaTime; // Time.deltaTime reads fixedDeltaTime inside FixedUpdate, as in Unity
            for (int guard = 0; Time.fixedDeltaTime > 0 && fixedAcc + 1e-9 >= Time.fixedDeltaTime && guard < 200; guard++)
            {
                fixedAcc -= Time.fixedDeltaTime;
                Send("FixedUpdate");
            }
            Time.dt = dt;

            Send("Update");

            RunCoroutines();

            var gui = new List<KeyValuePair<MonoBehaviour, Action>>();
            foreach (var b in behaviours.ToArray())
            {
                if (!b.started || !b.enabled_ || !b.go.Live) continue;
                var m = Msg(b.GetType(), "OnGUI");
                if (m == null) continue;
                gui.Add(new KeyValuePair<MonoBehaviour, Action>(b, () => { if (!b.destroyed && b.enabled_ && b.go.Live) Call(b, m, null); }));
            }
            GUI.RunFrame(gui);

            ProcessDestroys();

            Input.EndFrame();
        }

        public static void Post(Action a) { if (a != null) posted.Enqueue(a); }

        public static IList<MonoBehaviour> LiveBehaviours()
        {
            var l = new List<MonoBehaviour>();
            foreach (var b in behaviours) if (!b.destroyed && b.go.Live) l.Add(b);
            return l;
        }

        public static void Broadcast(string message, params object[] args)
        {
            args ??= new object[0];
            foreach (var b in LiveBehaviours())
            {
                if (b.destroyed) continue;
                var m = FindAny(b.GetType(), message, args.Length);
                if (m == null) continue;
                var ps = m.GetParameters();
                object[] a = null;
                if (ps.Length > 0)
                {
                    a = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++)
                        a[i] = i < args.Length ? args[i]
                             : ps[i].HasDefaultValue ? ps[i].DefaultValue
                             : ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
                }
                Call(b, m, a);
            }
        }

        public static void Reset()
        {
            foreach (var g in objects.ToArray()) DestroyTree(g);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
            while (posted.TryDequeue(out _)) { }
            frameCount = 0; fixedAcc = 0; BuildingPrefabs = false; ErrorCount = 0; LastError = null;
            Time.Reset();
            PlayerPrefs.DeleteAll();
            GUI.Reset();
            Input.Reset();
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo> msgCache = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Parameterless message method of that name, any access, declared on the type or a base class.
        internal static MethodInfo Msg(Type type, string name)
        {
            if (msgCache.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(All))
                    if (mi.Name == name && mi.GetParameters().Length == 0 && !mi.IsGenericMethodDefinition) { m = mi; break; }
            msgCache[(type, name)] = m;
            return m;
        }

        // Method of that name with any parameters: prefers argCount parameters, then none, then any.
        static MethodInfo FindAny(Type type, string name, int argCount)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                MethodInfo exact = null, none = null, any = null;
                foreach (var mi in t.GetMethods(All))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    int n = mi.GetParameters().Length;
                    if (n == argCount) exact ??= mi;
                    if (n == 0) none ??= mi;
                    any ??= mi;
                }
                var r = exact ?? none ?? any;
                if (r != null) return r;
            }
            return null;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (ArgumentException e) { Report(e); }
            catch (TargetParameterCountException e) { Report(e); }
            return null;
        }

        internal static void Report(Exception e)
        {
            ErrorCount++; LastError = e;
            Console.Error.WriteLine("Exception: " + e);
        }

        static void Send(string message)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (!b.started || b.destroyed || !b.enabled_ || !b.go.Live) continue;
                var m = Msg(b.GetType(), message);
                if (m != null) Call(b, m, null);
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            var m = Msg(b.GetType(), "Awake");
            if (m != null) Call(b, m, null);
        }

        // Awake for every not yet awoken behaviour of an active, non-prefab tree (after Instantiate / SetActive(true)).
        internal static void AwakeTree(GameObject g)
        {
            if (!g.Live) return;
            AwakeRec(g);
        }
        static void AwakeRec(GameObject g)
        {
            if (g.destroyed || !g.activeSelf_) return;
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) Awake(mb);
            foreach (var ch in g.transform_.children.ToArray()) AwakeRec(ch.go);
        }

        static void RunStarts()
        {
            for (int round = 0; round < 20; round++)
            {
                bool any = false;
                foreach (var b in behaviours.ToArray())
                {
                    if (b.started || b.destroyed || !b.enabled_ || !b.go.Live) continue;
                    Awake(b);
                    b.started = true;
                    any = true;
                    var m = Msg(b.GetType(), "Start");
                    if (m == null) continue;
                    var r = Call(b, m, null);
                    if (r is IEnumerator e) b.StartCoroutine(e);
                }
                if (!any) break;
            }
        }

        // ---- coroutines ----
        internal static void Resume(Coroutine co)
        {
            while (true)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                var e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Report(ex); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitFor = y;
                co.waitFrame = frameCount;
                if (y is WaitForSeconds w) co.waitUntil = Time.t + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (frameCount <= co.waitFrame) return false;
            switch (co.waitFor)
            {
                case WaitForSeconds _: return Time.t + 1e-6 >= co.waitUntil;
                case WWW w: return w.isDone;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; continue; }
                if (!co.owner.go.activeInHierarchy) continue;
                if (Ready(co)) Resume(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- destruction ----
        internal static void QueueDestroy(Object o, float t) => destroyQueue.Add(new KeyValuePair<Object, double>(o, Time.t + t));

        static void ProcessDestroys()
        {
            if (destroyQueue.Count == 0) return;
            var due = new List<Object>();
            var keep = new List<KeyValuePair<Object, double>>();
            foreach (var kv in destroyQueue) if (kv.Value > Time.t + 1e-9) keep.Add(kv); else due.Add(kv.Key);
            if (due.Count == 0) return;
            destroyQueue.Clear(); destroyQueue.AddRange(keep);
            foreach (var o in due) DestroyNow(o, false);
            Compact();
        }

        static void Compact()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void DestroyNow(Object o, bool compact = true)
        {
            if (o.destroyed) return;
            switch (o)
            {
                case GameObject g:
                    g.transform_.parent_?.children.Remove(g.transform_);
                    DestroyTree(g);
                    break;
                case Transform _:
                    Debug.LogError("Can't destroy a Transform component; destroy its GameObject instead.");
                    return;
                case Component c:
                    c.destroyed = true;
                    c.go?.components.Remove(c);
                    break;
                default:
                    o.destroyed = true;
                    return;
            }
            if (compact) Compact();
        }

        static void DestroyTree(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var ch in g.transform_.children.ToArray()) DestroyTree(ch.go);
        }
    }
}
