// Part of the Unity engine stand-in, not of Unity: the calls that whoever plays Unity's part (the
// example, the tests) makes, and the frame loop that sends the scripts their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// The fixed frame step, in seconds of unscaled time.
        /// </summary>
        public const float step = 1f / 30f;

        /// <summary>
        /// Set by Application.Quit; the host stops running frames.
        /// </summary>
        public static bool quit;

        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static string activeScene = "";
        internal static string pendingLoad;
        internal static AsyncOperation pendingAsync;
        static bool building;
        static float time;
        internal static int frame;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal float until;
            internal int afterFrame;
        }

        /// <summary>
        /// Adds a scene to the build list; its build index is its place in the list.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary>
        /// Lets this many seconds of unscaled time run, a frame at a time.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: Start where due, the player's input (as Unity's event system handles it, in
        /// Update), Update, the coroutines, LateUpdate, then any scene load. True when it loaded one.
        /// </summary>
        public static bool Frame(Action input = null)
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            frame++;
            foreach (MonoBehaviour b in Live())
            {
                if (!b.startCalled && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.startCalled = true;
                    Call(b, "Start");
                }
            }
            input?.Invoke();
            foreach (MonoBehaviour b in Live().Where(b => b.startCalled))
            {
                Call(b, "Update");
            }
            foreach (Routine r in routines.ToList())
            {
                if (routines.Contains(r) && frame > r.afterFrame && time + 1e-4f >= r.until && !Advance(r))
                {
                    routines.Remove(r);
                }
            }
            foreach (MonoBehaviour b in Live().Where(b => b.startCalled))
            {
                Call(b, "LateUpdate");
            }
            if (pendingLoad == null && pendingAsync != null && pendingAsync.allowSceneActivation)
            {
                pendingLoad = pendingAsync.sceneName;
            }
            if (pendingLoad == null)
            {
                return false;
            }
            Load();
            return true;
        }

        /// <summary>
        /// The old scene's objects are destroyed, the new ones built, then awakened in the order
        /// they were made.
        /// </summary>
        static void Load()
        {
            string name = pendingLoad;
            pendingLoad = null;
            pendingAsync = null;
            routines.Clear();
            objects.ForEach(o => o.destroyed = true);
            objects = new List<GameObject>();
            activeScene = name;
            building = true;
            scenes.Find(s => s.name == name).build();
            building = false;
            foreach (GameObject o in objects.ToList())
            {
                Awaken(o);
            }
        }

        /// <summary>
        /// Awake, once, for the behaviours of an object active in the hierarchy, and its children.
        /// </summary>
        internal static void Awaken(GameObject o)
        {
            if (building || !o.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awakeCalled)
                {
                    b.awakeCalled = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in o.transform.children.ToList())
            {
                Awaken(child.gameObject);
            }
        }

        /// <summary>
        /// OnDisable for the awakened behaviours of an object that has just been deactivated, and
        /// of its active children.
        /// </summary>
        internal static void Disable(GameObject o)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => b.enabled && b.awakeCalled).ToList())
            {
                MethodInfo m = b.GetType().GetMethod("OnDisable", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (m != null)
                {
                    Call(b, m, null);
                }
            }
            foreach (Transform child in o.transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                Disable(child.gameObject);
            }
        }

        /// <summary>
        /// Enabled behaviours on active objects, in the order their objects were made.
        /// </summary>
        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && b.awakeCalled).ToList();
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (m != null && b.gameObject.activeInHierarchy)
            {
                Call(b, m, null);
            }
        }

        /// <summary>
        /// An exception thrown by a script is printed, as Unity's console shows it, and the frame
        /// goes on.
        /// </summary>
        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Print(e.InnerException, b);
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield; false once it has ended.
        /// </summary>
        internal static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Print(e, r.owner);
                return false;
            }
            r.afterFrame = frame;
            r.until = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        static void Print(Exception e, MonoBehaviour b)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n  in " + b.GetType().Name + " on " + b.name);
        }
    }
}
