// Stand-in for the Unity engine (see README.md): the frame loop, time, input, scenes and the application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public int frame;
            public double until;
            public bool real;
        }

        internal const float Tick = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int? sceneToLoad;
        internal static bool inFrame;
        internal static int frame;
        internal static double realTime, scaledTime, fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame()
        {
            inFrame = true;
            frame++;
            Wake(objects.ToArray(), false);
            foreach (var mb in All<MonoBehaviour>())
            {
                if (mb.awoken && !mb.started && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            Input.NextFrame();
            // Each frame advances time by a fixed 0.02 seconds, scaled by timeScale, whatever the
            // wall clock; Unity measures each frame's real duration.
            realTime += Tick;
            scaledTime += Tick * Time.timeScale;
            Time.deltaTime = Tick;
            while (fixedTime + Tick <= scaledTime + 1e-6)
            {
                fixedTime += Tick;
                SendAll("FixedUpdate");
                Physics.Simulate();
            }
            Time.deltaTime = Tick * Time.timeScale;
            SendAll("Update");
            foreach (var r in routines.ToArray())
            {
                // Routines keep stepping while their owner's object is inactive; Unity stops a
                // behaviour's coroutines when its object is deactivated.
                if (routines.Contains(r) && r.frame < frame && (r.real ? realTime : scaledTime) + 1e-6 >= r.until)
                {
                    Step(r);
                }
            }
            foreach (var o in doomed.ToArray())
            {
                Kill(o);
            }
            doomed.Clear();
            inFrame = false;
            if (sceneToLoad is int scene)
            {
                Load(scene);
            }
        }

        public static void Focus(bool focus)
        {
            foreach (var mb in All<MonoBehaviour>())
            {
                if (Live(mb))
                {
                    Send(mb, "OnApplicationFocus", focus);
                }
            }
        }

        internal static T[] All<T>() => objects.Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToArray();

        internal static IEnumerable<GameObject> Tree(GameObject g, bool activeOnly)
        {
            yield return g;
            foreach (var child in g.transform.children.ToArray())
            {
                if (!activeOnly || child.gameObject.activeSelf)
                {
                    foreach (var d in Tree(child.gameObject, activeOnly))
                    {
                        yield return d;
                    }
                }
            }
        }

        internal static bool Live(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.active;

        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var key = (mb.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
            {
                methods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                m?.Invoke(mb, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static void SendAll(string message)
        {
            foreach (var mb in All<MonoBehaviour>())
            {
                if (mb.started && Live(mb))
                {
                    Send(mb, message);
                }
            }
        }

        internal static void Wake(IEnumerable<GameObject> objs, bool enableAll)
        {
            foreach (var g in objs.ToArray())
            {
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!g.active || mb.destroyed)
                    {
                        continue;
                    }
                    bool fresh = !mb.awoken;
                    if (fresh)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake");
                    }
                    if ((fresh || enableAll) && mb.enabled)
                    {
                        Send(mb, "OnEnable");
                    }
                }
            }
        }

        internal static void Step(Routine r)
        {
            if (!r.it.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.real = r.it.Current is WaitForSecondsRealtime;
            r.until = r.it.Current is WaitForSeconds w ? scaledTime + w.seconds
                : r.it.Current is WaitForSecondsRealtime rw ? realTime + rw.seconds : 0;
        }

        static void Kill(Object o)
        {
            if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (o is GameObject g && !g.destroyed)
            {
                g.transform.parentT?.children.Remove(g.transform);
                foreach (var d in Tree(g, false).ToArray())
                {
                    d.destroyed = true;
                    d.components.ForEach(k => k.destroyed = true);
                    objects.Remove(d);
                }
            }
            routines.RemoveAll(r => r.owner.destroyed);
        }

        internal static void Load(int scene)
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(k => k.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            Physics.touching.Clear();
            sceneToLoad = null;
            SceneManager.Loaded(scene);
        }

        internal static T Clone<T>(T original, Transform parent, bool placed, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original is Component oc ? oc.gameObject : original as GameObject;
            var map = new Dictionary<Object, Object>();
            var root = Copy(source, parent, map);
            root.name = source.name + "(Clone)";
            if (parent == null)
            {
                root.transform.position = placed ? position : source.transform.position;
                root.transform.rotation = placed ? rotation : source.transform.rotation;
            }
            foreach (var pair in map)
            {
                for (var t = pair.Key.GetType(); pair.Key is Component && !(pair.Key is Transform) && t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                        {
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            Wake(Tree(root, false), false);
            return (T)map[original];
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var n = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            map[g] = n;
            map[g.transform] = n.transform;
            n.transform.parentT = parent;
            parent?.children.Add(n.transform);
            n.transform.localPosition = g.transform.localPosition;
            n.transform.localRotation = g.transform.localRotation;
            foreach (var c in g.components.Skip(1))
            {
                map[c] = n.Attach((Component)Activator.CreateInstance(c.GetType()));
            }
            foreach (var child in g.transform.children.ToArray())
            {
                Copy(child.gameObject, n.transform, map);
            }
            return n;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out var n) ? n : o;
            }
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++)
                {
                    copy.SetValue(Remap(a.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Time.time is the scaled clock here even inside FixedUpdate, where Unity returns
        /// fixedTime.
        /// </summary>
        public static float time => (float)Engine.scaledTime;
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Space, N, V, B, W, A, S, D, LeftArrow, RightArrow, UpArrow, DownArrow, Escape, LeftShift, LeftControl, X, Tab, C, Alpha7 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), fresh = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>
        /// An axis never set gives 0 here; Unity throws an ArgumentException for an axis that is
        /// not set up, and smooths keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        public static void Hold(KeyCode key, bool hold)
        {
            if (!hold)
            {
                held.Remove(key);
            }
            else if (held.Add(key))
            {
                fresh.Add(key);
            }
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void NextFrame()
        {
            down = new HashSet<KeyCode>(fresh);
            fresh.Clear();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time) => seconds = time;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Only raises quitting, and the process keeps running; Unity's player exits.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active;

        public static event Action<Scene> sceneLoaded;

        /// <summary>
        /// Outside a frame the scene loads at once and sceneLoaded fires before this returns; Unity
        /// completes the load in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
            if (!Engine.inFrame)
            {
                Engine.Load(sceneBuildIndex);
            }
        }

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        internal static void Loaded(int scene)
        {
            active = scene;
            sceneLoaded?.Invoke(new Scene { buildIndex = scene });
        }
    }
}
