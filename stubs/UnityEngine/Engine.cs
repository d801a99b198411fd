// Stand-in for the Unity player: the player loop that the host (the example or a test) drives with Step,
// the object lifecycle (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy),
// coroutines, Destroy at frame end, and the levels and prefabs that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(float time, Action action)> delayed = new List<(float, Action)>();
        static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static int deferDepth;
        static long order;
        static float fixedAccum;
        internal static int pendingLevel = -1;
        internal static int loadedLevel = -1;

        internal static long NextOrder() => ++order;

        // What the loop walks is kept until the scene changes: an object made, destroyed, (de)activated, moved
        // under another parent, or a component added or removed.
        internal static int changes;
        static int cachedAt = -1;
        static GameObject[] live = new GameObject[0];
        static MonoBehaviour[] behaviours = new MonoBehaviour[0];
        internal static void Changed() => changes++;

        internal static GameObject[] SceneObjects()
        {
            if (cachedAt != changes)
            {
                live = scene.Where(g => !g.destroyed).ToArray();
                behaviours = live.Where(g => !g.isAsset).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
                cachedAt = changes;
            }
            return live;
        }

        // ---- what the host calls ----

        // Registers a level that Application.LoadLevel, SceneManager.LoadScene and PhotonNetwork.LoadLevel build
        // by name or by index (the order of registration).
        public static void AddLevel(string name, Action build) => levels.Add((name, build));

        // Registers a prefab for Resources.Load (and PhotonNetwork.Instantiate): the object leaves the scene and
        // becomes an asset, so none of its scripts run until it is instantiated.
        public static void AddPrefab(string name, GameObject prefab)
        {
            foreach (var t in prefab.transform.SelfAndDescendants())
            {
                t.gameObject.isAsset = true;
                scene.Remove(t.gameObject);
                Changed();
            }
            prefabs[name] = prefab;
        }

        // Builds objects as a scene does: Awake and OnEnable run once every object and field is set.
        public static void Build(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth == 0) AwakeAll();
        }

        // Clears the scene, the prefabs, the levels and the clock (for tests).
        public static void Reset()
        {
            foreach (var g in scene.ToList()) g.destroyed = true;
            scene.Clear();
            Changed(); destroyQueue.Clear(); delayed.Clear(); levels.Clear(); prefabs.Clear();
            pendingLevel = -1; loadedLevel = -1; fixedAccum = 0;
            Time.time = Time.unscaledTime = 0; Time.frameCount = 0; Time.timeScale = 1;
            Input.Reset();
            Resetting?.Invoke();
        }
        internal static event Action Resetting;
        // Work of other stand-ins (the Photon server) that runs once a frame, before FixedUpdate and Update.
        internal static event Action FrameStart;

        // One frame of the player loop.
        public static void Step(float dt = 1f / 60f)
        {
            if (pendingLevel >= 0) LoadPendingLevel();
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.unscaledTime += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            RunStarts();
            FrameStart?.Invoke();
            fixedAccum += Time.deltaTime;
            float frameDelta = Time.deltaTime;
            // The number of fixed steps has no cap here, unlike Unity's Time.maximumDeltaTime, so
            // a long frame runs FixedUpdate and the physics step as often as the time holds: a dt
            // of 1 at timeScale 1 with a fixedDeltaTime of 0.02 runs about 50 steps.
            while (fixedAccum >= Time.fixedDeltaTime - 1e-6f && Time.fixedDeltaTime > 0)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                ForEachBehaviour("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                ResumeCoroutines(c => c.wait is WaitForFixedUpdate);
            }
            Time.deltaTime = frameDelta;

            ForEachBehaviour("Update");
            RunDelayed();
            ResumeCoroutines(c => !(c.wait is WaitForFixedUpdate || c.wait is WaitForEndOfFrame) && Time.frameCount >= c.resumeFrame &&
                                  (!(c.wait is WaitForSeconds) || Time.time >= c.resumeTime - 1e-5f) &&
                                  (!(c.wait is Coroutine other) || other.done));
            ForEachBehaviour("LateUpdate");
            ResumeCoroutines(c => c.wait is WaitForEndOfFrame);
            // Destroyed objects go after the WaitForEndOfFrame coroutines here; Unity destroys
            // them before rendering, so before those coroutines resume.
            ProcessDestroys();
            Input.EndFrame();
            PlayerPrefs.Flush();
        }

        // ---- lifecycle ----

        internal static void Register(GameObject g) { scene.Add(g); Changed(); }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb && deferDepth == 0 && !c.gameObject.isAsset && c.gameObject.activeInHierarchy)
                AwakeBehaviour(mb);
        }

        internal static void Activate(GameObject g)
        {
            if (deferDepth > 0 || g.isAsset) return;
            foreach (var t in g.transform.SelfAndDescendants().ToList())
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!mb.awakened) AwakeBehaviour(mb);
                    else if (mb.enabled) Call(mb, "OnEnable");
                }
            }
        }

        internal static void Deactivate(GameObject g)
        {
            foreach (var t in g.transform.SelfAndDescendants().ToList())
                foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    mb.StopAllCoroutines();
                    if (mb.awakened && mb.enabled && !t.gameObject.destroyed) Call(mb, "OnDisable");
                }
        }

        static void AwakeAll()
        {
            foreach (var g in scene.ToList())
                if (!g.destroyed && !g.isAsset && g.activeInHierarchy)
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (!mb.awakened) AwakeBehaviour(mb);
        }

        static void AwakeBehaviour(MonoBehaviour mb)
        {
            mb.awakened = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        static MonoBehaviour[] Live()
        {
            SceneObjects();
            return behaviours;
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var pending = Live().Where(mb => mb.awakened && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy).ToList();
                if (pending.Count == 0) return;
                foreach (var mb in pending)
                {
                    if (mb.started || mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        static void ForEachBehaviour(string method)
        {
            foreach (var mb in Live())
                if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
                    Call(mb, method);
        }

        // Calls a lifecycle method; one that returns IEnumerator runs as a coroutine.
        internal static void Call(MonoBehaviour mb, string method)
        {
            var m = Messages.Methods(mb.GetType(), method).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m != null) Invoke(mb, m, Array.Empty<object>());
        }

        internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e && mb.gameObject != null && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            foreach (var mb in Live())
                foreach (var c in mb.coroutines.ToList())
                    if (!c.done && !mb.destroyed && ready(c)) c.Advance();
        }

        // ---- delayed work ----

        internal static void After(float seconds, Action action) => delayed.Add((Time.time + seconds, action));

        static void RunDelayed()
        {
            foreach (var d in delayed.Where(d => Time.time >= d.time - 1e-5f).ToList())
            {
                delayed.Remove(d);
                d.action();
            }
        }

        // ---- Destroy ----

        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

        static void ProcessDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                var all = g.transform.SelfAndDescendants().ToList();
                foreach (var t in all)
                    foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (mb.awakened) Call(mb, "OnDestroy");
                g.transform.parentT?.children.Remove(g.transform);
                g.transform.parentT = null;
                foreach (var t in all)
                {
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                    scene.Remove(t.gameObject);
                }
                Changed();
            }
            else if (o is Component c)
            {
                // Destroying a Transform is silently ignored here, while Unity logs an error
                // saying it is not allowed.
                if (c is Transform) return;
                if (c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                    if (mb.awakened && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                    if (mb.awakened) Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject?.RemoveComponent(c);
                Changed();
            }
            else o.destroyed = true;
        }

        // ---- levels ----

        internal static int LevelIndex(string name) => levels.FindIndex(l => l.name == name);
        internal static string LevelName(int index) => index >= 0 && index < levels.Count ? levels[index].name : null;

        internal static void RequestLevel(int index)
        {
            if (index < 0 || index >= levels.Count) { Debug.LogError($"Level {index} couldn't be loaded: it is not registered"); return; }
            pendingLevel = index;
        }

        static void LoadPendingLevel()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (var g in scene.Where(g => g.transform.parentT == null && !g.keepOnLoad && !g.destroyed).ToList()) DestroyNow(g);
            loadedLevel = index;
            Build(levels[index].build);
            Messages.SendToAll("OnLevelWasLoaded", index);
        }
    }

    public static partial class Physics
    {
        static partial void Step(float dt);
        internal static void Simulate(float dt) => Step(dt);
    }
}
