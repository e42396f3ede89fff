// The stand-in's own host, in place of the Unity player loop: it runs frames in the engine's order
// (Start, FixedUpdate, triggers, Update, coroutines, LateUpdate, destroys), raises application
// pause and focus, delivers clicks and drags, and clears everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();

        /// <summary>Exceptions the scripts threw; the engine logs them and goes on with the frame.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Runs one frame of the given length (1/60 s unless told).</summary>
        public static void Frame(float seconds = FrameTime)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            RunStarts();
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs exactly once per frame while timeScale is above zero, and
                // Time.deltaTime inside it is that frame's step; Unity instead runs it on a fixed
                // timestep, zero or several times per frame, and there deltaTime returns
                // fixedDeltaTime.
                ForEachBehaviour(b => b.started && b.isActiveAndEnabled, "FixedUpdate");
                Triggers();
                RunStarts();
            }
            ForEachBehaviour(b => b.started && b.isActiveAndEnabled, "Update");
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine c in b.coroutines.ToArray())
                    if (Ready(c)) Advance(b, c);
            ForEachBehaviour(b => b.started && b.isActiveAndEnabled, "LateUpdate");
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
        }

        /// <summary>Runs frames for a span of real seconds.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame();
        }

        public static void ApplicationPause(bool paused) =>
            ForEachBehaviour(b => b.gameObject.activeInHierarchy, "OnApplicationPause", paused);

        public static void ApplicationFocus(bool focused) =>
            ForEachBehaviour(b => b.gameObject.activeInHierarchy, "OnApplicationFocus", focused);

        /// <summary>A click on a button, taken only while it is active, enabled and interactable.</summary>
        public static void Click(Button button)
        {
            if (button.isActiveAndEnabled && button.interactable) Call(() => button.onClick.Invoke());
        }

        /// <summary>
        /// A drag through the points given, as the event system sends it to the object's enabled
        /// handlers; a frame runs at each point, so triggers fire where the object passes.
        /// </summary>
        public static void Drag(GameObject target, params Vector2[] path)
        {
            var data = new PointerEventData { position = path[0] };
            foreach (IBeginDragHandler h in Handlers<IBeginDragHandler>(target)) Call(() => h.OnBeginDrag(data));
            foreach (Vector2 point in path)
            {
                data.position = point;
                foreach (IDragHandler h in Handlers<IDragHandler>(target)) Call(() => h.OnDrag(data));
                Frame();
            }
            foreach (IEndDragHandler h in Handlers<IEndDragHandler>(target)) Call(() => h.OnEndDrag(data));
        }

        /// <summary>Destroys every object, as unloading everything would, and resets time and the SDKs.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.All.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            GameObject.All.Clear();
            Object.Live.Clear();
            destroyQueue.Clear();
            touching.Clear();
            Errors.Clear();
            Time.timeScale = 1;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
            SceneManagement.SceneManager.activeScene = "";
            PlayerPrefs.values = null;
            ConsoliAds.Reset();
            VoxelBusters.NativePlugins.Billing.Reset();
            GameAnalyticsSDK.GameAnalytics.Events.Clear();
            LocalNotification.Scheduled.Clear();
        }

        internal static void QueueDestroy(Object o)
        {
            if (!destroyQueue.Contains(o)) destroyQueue.Add(o);
        }

        /// <summary>
        /// Destroying here sends OnDisable where it is due but never OnDestroy, which Unity calls
        /// on each destroyed MonoBehaviour whose object had been active.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (Object.IsNull(o)) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) ActivationChanged(go, false);
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (Component c in go.components) Forget(c);
                GameObject.All.Remove(go);
                Forget(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.isActiveAndEnabled && b.awoken) Send(b, "OnDisable");
                if (c is MonoBehaviour m) m.StopAllCoroutines();
                c.gameObject?.components.Remove(c);
                Forget(c);
            }
            else Forget(o);
        }

        static void Forget(Object o)
        {
            o.destroyed = true;
            Object.Live.Remove(o.GetInstanceID());
        }

        /// <summary>Awake (once) and OnEnable when a behaviour's object becomes active.</summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !Object.IsNull(b) && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (Object.IsNull(b)) continue;
                if (nowActive) Wake(b);
                else
                {
                    b.StopAllCoroutines();
                    if (b.enabled && b.awoken) Send(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
        }

        /// <summary>Start, before a behaviour's first Update, in the order the objects were made.</summary>
        static void RunStarts()
        {
            while (true)
            {
                MonoBehaviour next = Behaviours().FirstOrDefault(b => !b.started && b.awoken && b.isActiveAndEnabled && !Object.IsNull(b));
                if (next == null) return;
                next.started = true;
                Send(next, "Start");
            }
        }

        /// <summary>
        /// Only BoxCollider overlaps are checked, and only OnTriggerEnter is sent, once when a pair
        /// starts to overlap; Unity also sends OnTriggerStay while a pair overlaps and
        /// OnTriggerExit when it separates, which this host never does.
        /// </summary>
        static void Triggers()
        {
            BoxCollider[] colliders = GameObject.All.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToArray();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    BoxCollider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    var pair = (a.GetInstanceID(), b.GetInstanceID());
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(m, "OnTriggerEnter", b);
                    foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Send(m, "OnTriggerEnter", a);
                }
            touching = now;
        }

        static bool Ready(Coroutine c)
        {
            if (c.stopped || c.finished) return false;
            switch (c.waitFor)
            {
                case WaitForSeconds _: return Time.time >= c.resumeAt;
                case WaitForSecondsRealtime _: return Time.realtimeSinceStartup >= c.resumeAt;
                case Coroutine other: return other.finished || other.stopped;
                default: return Time.frameCount > c.yieldedFrame;
            }
        }

        /// <summary>Runs a coroutine to its next yield.</summary>
        internal static void Advance(MonoBehaviour owner, Coroutine c)
        {
            try
            {
                while (!c.stopped)
                {
                    IEnumerator top = c.stack.Peek();
                    if (!top.MoveNext())
                    {
                        c.stack.Pop();
                        if (c.stack.Count > 0) continue;
                        c.finished = true;
                        break;
                    }
                    if (top.Current is IEnumerator nested)
                    {
                        c.stack.Push(nested);
                        continue;
                    }
                    c.waitFor = top.Current;
                    c.yieldedFrame = Time.frameCount;
                    if (c.waitFor is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                    if (c.waitFor is WaitForSecondsRealtime r) c.resumeAt = Time.realtimeSinceStartup + r.seconds;
                    return;
                }
            }
            catch (Exception e)
            {
                c.finished = true;
                Report(e);
            }
            owner.coroutines.Remove(c);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            GameObject.All.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray());

        static IEnumerable<T> Handlers<T>(GameObject target) =>
            target.components.OfType<T>().Where(h => !(h is Behaviour b) || b.isActiveAndEnabled).ToArray();

        static void ForEachBehaviour(Func<MonoBehaviour, bool> when, string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!Object.IsNull(b) && when(b)) Send(b, message, args);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        /// <summary>Sends a message to a behaviour if its class has the method; true when it has.</summary>
        internal static bool Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = FindMethod(b.GetType(), message);
            if (method == null) return false;
            object[] given = method.GetParameters().Length == 0 ? null : new[] { args.Length > 0 ? args[0] : null };
            Call(() => method.Invoke(b, given));
            return true;
        }

        static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Errors.Add(e);
            Debug.LogException(e);
        }
    }
}
