// Stand-in for the Unity player loop (engine not rebuilt; our own class): runs frames on simulated time, coroutines, Invoke, Destroy and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// Unlike Unity, where frame length follows real time, Run advances simulated time in fixed
        /// 1/30 s steps: 1 s gives exactly 30 frames (Math.Round(1 / (1/30)) = 30), and 0.01 s
        /// still gives one frame.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static List<Coroutine> s_Coroutines = new List<Coroutine>();
        static List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static List<DestroyEntry> s_Destroys = new List<DestroyEntry>();
        static List<MonoBehaviour> s_Deferred = new List<MonoBehaviour>();
        static int s_DeferDepth;
        static double s_Time, s_Unscaled;
        static readonly object s_LogLock = new object();

        class InvokeEntry { public MonoBehaviour owner; public string method; public double due; public float repeat; }
        class DestroyEntry { public Object obj; public double due; }

        /// <summary>Every Debug.Log/LogWarning/LogError/LogException line (type, text).</summary>
        public static event Action<LogType, string> Log;

        /// <summary>Whether log lines are also written to the console (default true).</summary>
        public static bool ConsoleLog = true;

        /// <summary>Called with the root objects a scene builder, a prefab builder or Build just made, before their Awake runs (the reference filler goes here).</summary>
        public static Action<List<GameObject>> FillReferences;

        /// <summary>True once Quit (or Application.Quit) was called.</summary>
        public static bool HasQuit { get; private set; }

        // ---------------------------------------------------------------- frames

        /// <summary>Runs one frame: time advances by dt * Time.timeScale.</summary>
        public static void Step(float dt)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            // No cap like Unity's Time.maximumDeltaTime is applied here: Step(1f) with timeScale 1
            // gives a deltaTime of 1.
            Time.deltaTime = dt * Time.timeScale;
            s_Time += Time.deltaTime;
            s_Unscaled += dt;
            Time.time = (float)s_Time;
            Time.unscaledTime = (float)s_Unscaled;
            // realtimeSinceStartup follows simulated unscaled time rather than the wall clock, as
            // it would in Unity, so it only moves when Step is called.
            Time.realtimeSinceStartup = (float)s_Unscaled;

            RunStarts();
            // FixedUpdate runs exactly once per Step, whatever dt is, whereas Unity runs it on its
            // own fixed timestep, zero or several times in a frame.
            CallAll("FixedUpdate");
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            CallAll("LateUpdate");
            EndOfFrame();
            Input.EndFrame();
        }

        /// <summary>Runs frames of 1/30 s for the given simulated seconds (at least one frame).</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Step(FrameTime);
        }

        /// <summary>Forgets every object, coroutine, timer and cache; time starts again at 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.Live())
            {
                foreach (Component c in go.m_Components) c.m_Destroyed = true;
                go.m_Destroyed = true;
            }
            GameObject.ClearAll();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Deferred.Clear();
            s_DeferDepth = 0;
            s_Time = 0; s_Unscaled = 0;
            Time.Reset();
            // Random is seeded with 0 on every Reset, whereas Unity seeds it differently at each
            // start, so runs after a Reset repeat the same numbers.
            Random.InitState(0);
            Resources.Forget();
            PlayerPrefs.Forget();
            Input.Reset();
            SceneManagement.SceneManager.Forget();
            HasQuit = false;
        }

        /// <summary>Sends OnApplicationQuit to every live script.</summary>
        public static void Quit()
        {
            HasQuit = true;
            // Only OnApplicationQuit is sent here; nothing is destroyed, so the OnDisable and
            // OnDestroy calls that a Unity player makes while shutting down do not follow.
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!Object.IsNull(mb)) Messages.Message(mb, "OnApplicationQuit");
        }

        /// <summary>Runs builder (which makes objects), hands the new root objects to FillReferences, then runs Awake/OnEnable on them.</summary>
        public static List<GameObject> Build(Action builder)
        {
            HashSet<GameObject> before = new HashSet<GameObject>(GameObject.Live());
            BeginDefer();
            List<GameObject> roots = new List<GameObject>();
            try
            {
                builder();
                foreach (GameObject go in GameObject.Live())
                    if (!before.Contains(go) && go.transform.parent == null) roots.Add(go);
                if (FillReferences != null) FillReferences(roots);
            }
            finally { EndDefer(); }
            return roots;
        }

        /// <summary>Loads a scene at once (as LoadScene does at the end of a frame).</summary>
        public static void LoadScene(string sceneName) { SceneManagement.SceneManager.LoadNow(sceneName); }

        // Also run before a click or press: a script enabled in one frame starts before the next touch.
        internal static void RunStarts()
        {
            for (int i = 0; i < s_Behaviours.Count; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (!mb.m_Started && Runnable(mb)) DoStart(mb);
            }
        }

        static void DoStart(MonoBehaviour mb)
        {
            mb.m_Started = true;
            object r = Messages.Message(mb, "Start");
            if (r is IEnumerator e && Runnable(mb)) Start(mb, e, null);
        }

        static bool Runnable(MonoBehaviour mb)
        {
            return !mb.m_Destroyed && mb.m_Awoken && mb.m_Enabled && mb.m_GameObject != null && mb.m_GameObject.activeInHierarchy;
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!Runnable(mb) || !Messages.Has(mb.GetType(), message)) continue;
                if (!mb.m_Started) DoStart(mb);
                if (Runnable(mb)) Messages.Message(mb, message);
            }
        }

        static void EndOfFrame()
        {
            List<Coroutine> eof = s_Coroutines.FindAll(c => !c.done && c.kind == WaitKind.EndOfFrame);
            foreach (Coroutine co in eof)
                if (!co.done && co.kind == WaitKind.EndOfFrame) Advance(co);
            s_Coroutines.RemoveAll(c => c.done);

            foreach (DestroyEntry d in s_Destroys.ToArray())
            {
                if (d.due > s_Time) continue;
                s_Destroys.Remove(d);
                if (!Object.IsNull(d.obj)) DestroyNow(d.obj);
            }

            SceneManagement.SceneManager.LoadPending();
        }

        // ---------------------------------------------------------------- messages and activation

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.m_GameObject.m_IsAsset) return;
            s_Behaviours.Add(mb);
            if (c.m_GameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            // While a BeginDefer span is open (Build opens one), Awake and OnEnable wait for the
            // outermost EndDefer, which comes after FillReferences has run; outside such a span
            // they run at once, as Unity's AddComponent calls Awake immediately.
            if (s_DeferDepth > 0)
            {
                if (!s_Deferred.Contains(mb)) s_Deferred.Add(mb);
                return;
            }
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Messages.Message(mb, "Awake");
            }
            if (mb.m_Enabled && !mb.m_OnEnableSent && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
            {
                mb.m_OnEnableSent = true;
                Messages.Message(mb, "OnEnable");
            }
        }

        static void Sleep(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableSent) return;
            mb.m_OnEnableSent = false;
            Messages.Message(mb, "OnDisable");
        }

        internal static void BeginDefer() { s_DeferDepth++; }

        internal static void EndDefer()
        {
            if (--s_DeferDepth > 0) return;
            List<MonoBehaviour> list = s_Deferred;
            s_Deferred = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in list)
                if (!mb.m_Destroyed && mb.m_GameObject.activeInHierarchy) Wake(mb);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_GameObject == null || mb.m_Destroyed || !mb.m_Awoken) return;
            if (!mb.m_GameObject.activeInHierarchy) return;
            if (mb.m_Enabled) Wake(mb); else Sleep(mb);
        }

        // The active-in-hierarchy state of an object and its descendants, before a change.
        internal static List<KeyValuePair<GameObject, bool>> ActiveStates(GameObject root)
        {
            List<KeyValuePair<GameObject, bool>> list = new List<KeyValuePair<GameObject, bool>>();
            Collect(root, list);
            return list;
        }

        static void Collect(GameObject go, List<KeyValuePair<GameObject, bool>> list)
        {
            list.Add(new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy));
            foreach (Transform c in go.transform.ChildList()) Collect(c.gameObject, list);
        }

        // Sends Awake/OnEnable to what became active and OnDisable to what became inactive (stopping its coroutines).
        internal static void ApplyActivation(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (KeyValuePair<GameObject, bool> kv in before)
            {
                GameObject go = kv.Key;
                if (go.m_Destroyed || go.m_IsAsset) continue;
                bool now = go.activeInHierarchy;
                if (now == kv.Value) continue;
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.m_Destroyed) continue;
                    if (now) Wake(mb);
                    else
                    {
                        Sleep(mb);
                        StopCoroutines(mb, null, null, null);
                    }
                }
            }
        }

        // ---------------------------------------------------------------- destroy

        internal static void QueueDestroy(Object obj, float t)
        {
            s_Destroys.Add(new DestroyEntry { obj = obj, due = s_Time + Math.Max(0f, t) });
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                List<KeyValuePair<GameObject, bool>> tree = ActiveStates(go);
                foreach (KeyValuePair<GameObject, bool> kv in tree)
                    foreach (Component c in kv.Key.m_Components.ToArray())
                        if (c is MonoBehaviour mb) Sleep(mb);
                foreach (KeyValuePair<GameObject, bool> kv in tree)
                    foreach (Component c in kv.Key.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Messages.Message(mb, "OnDestroy");
                foreach (KeyValuePair<GameObject, bool> kv in tree)
                {
                    foreach (Component c in kv.Key.m_Components) Forget(c);
                    kv.Key.m_Destroyed = true;
                    GameObject.Unlist(kv.Key);
                }
                go.transform.DetachSilently();
            }
            else if (obj is Component comp)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
                    return;
                }
                if (comp is MonoBehaviour mb)
                {
                    Sleep(mb);
                    if (mb.m_Awoken) Messages.Message(mb, "OnDestroy");
                }
                Forget(comp);
                if (comp.m_GameObject != null) comp.m_GameObject.m_Components.Remove(comp);
            }
            else obj.m_Destroyed = true;
        }

        static void Forget(Component c)
        {
            c.m_Destroyed = true;
            if (c is MonoBehaviour mb)
            {
                s_Behaviours.Remove(mb);
                StopCoroutines(mb, null, null, null);
                CancelInvoke(mb, null);
            }
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            s_Coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            if (co.done) return;
            object y;
            try
            {
                if (!co.routine.MoveNext()) { Finish(co); return; }
                y = co.routine.Current;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish(co);
                return;
            }
            if (co.done) return;     // stopped from inside its own step
            co.yieldFrame = Time.frameCount;
            co.waitObj = null;
            co.kind = WaitKind.NextFrame;
            if (y is WaitForSeconds w)
            {
                co.kind = WaitKind.Seconds;
                co.until = s_Time + w.m_Seconds;
            }
            else if (y is WaitForEndOfFrame) co.kind = WaitKind.EndOfFrame;
            else if (y is Coroutine child)
            {
                if (!child.done) { co.kind = WaitKind.Child; child.parent = co; }
            }
            else if (y is CustomYieldInstruction || y is AsyncOperation)
            {
                co.kind = WaitKind.Condition;
                co.waitObj = y;
            }
            else if (y is IEnumerator nested)
            {
                Coroutine c = Start(co.owner, nested, null);
                if (!c.done) { co.kind = WaitKind.Child; c.parent = co; }
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            Coroutine p = co.parent;
            co.parent = null;
            if (p != null && !p.done && p.kind == WaitKind.Child) Advance(p);
        }

        static bool ConditionMet(object o)
        {
            if (o is CustomYieldInstruction c) return !c.keepWaiting;
            if (o is AsyncOperation a) return a.isDone;
            return true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.done || co.yieldFrame >= Time.frameCount) continue;
                MonoBehaviour o = co.owner;
                if (o.m_Destroyed || (o.m_GameObject != null && !o.m_GameObject.activeInHierarchy)) { co.done = true; continue; }
                switch (co.kind)
                {
                    case WaitKind.NextFrame: Advance(co); break;
                    case WaitKind.Seconds: if (s_Time >= co.until - 1e-6) Advance(co); break;
                    case WaitKind.Condition: if (ConditionMet(co.waitObj)) Advance(co); break;
                }
            }
            s_Coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine coroutine, string methodName)
        {
            foreach (Coroutine co in s_Coroutines)
            {
                if (co.owner != (object)owner || co.done) continue;
                if (routine != null && co.routine != routine) continue;
                if (coroutine != null && co != coroutine) continue;
                if (methodName != null && co.methodName != methodName) continue;
                co.done = true;
            }
        }

        // ---------------------------------------------------------------- Invoke

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { owner = owner, method = method, due = s_Time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return s_Invokes.Exists(i => i.owner == (object)owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry inv in s_Invokes.ToArray())
            {
                if (inv.due > s_Time + 1e-6 || !s_Invokes.Contains(inv)) continue;
                if (inv.owner.m_Destroyed) { s_Invokes.Remove(inv); continue; }
                if (inv.repeat > 0f) inv.due += inv.repeat; else s_Invokes.Remove(inv);
                Messages.Message(inv.owner, inv.method);
            }
        }

        // ---------------------------------------------------------------- log

        internal static void WriteLog(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (s_LogLock)
            {
                if (ConsoleLog)
                {
                    string prefix = type == LogType.Log ? "" : (type == LogType.Warning ? "[Warning] " : "[Error] ");
                    Console.WriteLine(prefix + text);
                }
                Action<LogType, string> h = Log;
                if (h != null) h(type, text);
            }
        }
    }
}
