// Stand-in for the Unity engine (not Unity): the player loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Loads scenes from the builders that the host registers, and runs frames: Update on every
    /// active script, then the coroutines whose wait has passed, then a requested scene load.
    /// </summary>
    public static class PlayerLoop
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static string requested;
        static double now;

        internal static List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// The name of a scene loaded since the host last cleared it.
        /// </summary>
        public static string loadedScene;

        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(o => o.activeSelf); }
        }

        public static void Register(string sceneName, Action builder)
        {
            builders[sceneName] = builder;
        }

        /// <summary>
        /// Drops the old scene's objects and coroutines, builds the new one, then Awake and Start.
        /// </summary>
        public static void Load(string sceneName)
        {
            requested = null;
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            builders[sceneName]();
            loadedScene = sceneName;
            Call("Awake");
            Call("Start");
        }

        internal static void Request(string sceneName)
        {
            requested = sceneName;
        }

        static void Frame()
        {
            now += Time.deltaTime;
            Call("Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.due <= now)
                {
                    Step(coroutine);
                }
            }
            if (requested != null)
            {
                Load(requested);
            }
        }

        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.released = true;
            Frame();
            Input.released = false;
        }

        /// <summary>
        /// A button's handler runs only while its object is active.
        /// </summary>
        public static void Click(string buttonName)
        {
            UI.Button button = Objects.Where(o => o.name == buttonName)
                .Select(o => o.GetComponent<UI.Button>()).FirstOrDefault(b => b != null);
            if (button != null && button.onClick != null)
            {
                button.onClick();
            }
            Frame();
        }

        public static void Wait(float seconds)
        {
            for (double end = now + seconds; now < end;)
            {
                Frame();
            }
        }

        public static void Quit()
        {
            Call("OnApplicationQuit");
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.due = now + (wait != null ? wait.seconds : Time.deltaTime);
        }

        /// <summary>
        /// Calls a message such as Start by name, public or private, on every active script.
        /// </summary>
        static void Call(string message)
        {
            foreach (GameObject o in Objects.ToList())
            {
                foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                {
                    MethodInfo method = script.GetType().GetMethod(message,
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    if (method != null)
                    {
                        method.Invoke(script, null);
                    }
                }
            }
        }
    }
}
