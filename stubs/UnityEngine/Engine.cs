// Stand-in for the game engine (not the engine itself): the frame loop, the scripts' lifecycle
// calls, coroutines, scaled time and scene loading. Frames run only when the host asks for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;
        internal static bool building;
        internal static int frameCount;
        internal static double time;

        /// <summary>The scene's builder makes its objects; they are woken once all are built.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static IEnumerable<GameObject> Roots() => objects.Where(g => g.transform.parent is null).ToList();

        /// <summary>Frames a second: Application.targetFrameRate, 30 where unset.</summary>
        public static float frameRate => Application.targetFrameRate > 0 ? Application.targetFrameRate : 30f;

        internal static void RequestScene(string name) => pendingScene = name;

        internal static void Register(GameObject go)
        {
            go.live = true;
            objects.Add(go);
        }

        /// <summary>Takes an object and its children out of the scene: no lifecycle, not found, not unloaded.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                g.live = false;
                objects.Remove(g);
            }
            return go;
        }

        /// <summary>An object and all below it, parents first.</summary>
        public static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            foreach (Object clone in map.Values)
                if (clone is Component c && !(c is Transform)) Remap(c, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (!building && copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false);
            map[source] = go;
            go.activeSelf = source.activeSelf;
            foreach (Component c in source.components)
            {
                var copy = (Component)c.CloneShallow();
                copy.go = go;
                if (copy is MonoBehaviour m) m.awoken = m.enabledNow = m.started = false;
                if (copy is RectTransform t)
                {
                    t.children = new List<Transform>();
                    t.parentTransform = null;
                    t.SetParent(parent);
                    go.SetTransform(t);
                }
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Fields that pointed inside the original point at the copies; events start empty.</summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            // Every UnityEvent field on a copy becomes a new, empty event; Unity's Instantiate
            // keeps listeners set in the inspector and drops only those added by AddListener.
            for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Object[] array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (!(copy[i] is null) && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                    else if (value is Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(value.GetType()));
                }
            }
        }

        static void Call(MonoBehaviour m, string name)
        {
            MethodInfo method = Method(m.GetType(), name);
            if (method is null) return;
            try
            {
                // A Start returning IEnumerator is only invoked here and its result dropped, so
                // its body never runs; Unity runs such a Start as a coroutine.
                method.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found is null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (m.destroyed || !m.go.activeInHierarchy) return;
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            if (!m.enabledNow && !m.destroyed && m.go.activeInHierarchy)
            {
                m.enabledNow = true;
                Call(m, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
                Wake(m);
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                {
                    coroutines.RemoveAll(c => ReferenceEquals(c.owner, m));
                    if (!m.enabledNow) continue;
                    m.enabledNow = false;
                    Call(m, "OnDisable");
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(co);
                return;
            }
            co.frame = frameCount;
            // Any yielded value other than WaitForSeconds, a nested Coroutine included, resumes on
            // the next frame; in Unity, yielding a Coroutine waits until that one finishes.
            co.until = co.routine.Current is WaitForSeconds w ? time + w.seconds - 1e-6 : 0;
        }

        static List<MonoBehaviour> Running() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(m => m.awoken).ToList();

        /// <summary>One frame: Start where due, FixedUpdate, Update, coroutines, then the end of the frame.</summary>
        public static void Frame()
        {
            frameCount++;
            // deltaTime is a fixed share of a second from the frame rate (1/30 at 30 fps and
            // timeScale 1), not measured time as in Unity.
            Time.deltaTime = Time.timeScale / frameRate;
            time += Time.deltaTime;
            List<MonoBehaviour> running = Running();
            foreach (MonoBehaviour m in running)
            {
                if (m.started || !m.go.activeInHierarchy) continue;
                m.started = true;
                Call(m, "Start");
            }
            // FixedUpdate runs once a frame here, just before Update; Unity runs it on its own
            // fixed timestep, zero or more times a frame.
            foreach (string step in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour m in running)
                    if (m.started && m.go.activeInHierarchy) Call(m, step);
            foreach (Coroutine co in coroutines.ToList())
                if (coroutines.Contains(co) && co.frame < frameCount && time >= co.until) Step(co);
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            while (pendingDestroy.Count > 0 || pendingScene != null)
            {
                foreach (Object o in pendingDestroy.ToList())
                {
                    pendingDestroy.Remove(o);
                    if (o is GameObject go) DestroyNow(go);
                    else if (o is Component c)
                    {
                        c.destroyed = true;
                        c.go.components.Remove(c);
                    }
                }
                if (pendingScene == null) continue;
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject root in objects.Where(g => g.transform.parent is null && !g.persistent).ToList())
                    DestroyNow(root);
                int first = objects.Count;
                building = true;
                scenes[name]();
                building = false;
                foreach (GameObject root in objects.Skip(first).Where(g => g.transform.parent is null).ToList())
                    if (root.activeInHierarchy) Activate(root);
            }
        }

        /// <summary>
        /// Destroying calls OnDisable but never OnDestroy, which Unity calls for each destroyed
        /// script.
        /// </summary>
        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            foreach (GameObject g in Tree(go))
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            go.transform.SetParent(null);
        }

        /// <summary>Quitting: OnDisable for every live object, then a clean engine for the next start.</summary>
        public static void Quit()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToList())
                DestroyNow(go);
            pendingDestroy.Clear();
            coroutines.Clear();
            pendingScene = null;
            frameCount = 0;
            time = 0;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double until;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float time => (float)Engine.time;

        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Switches at the end of the frame; the last load asked for in a frame wins.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
    }
}
