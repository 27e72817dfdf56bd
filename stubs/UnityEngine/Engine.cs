// Stand-in for the Unity engine: the host's frame loop, time, input, saved prefs and scene loads. Not Unity itself.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What the Unity player does each frame, driven by the host program or a test.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float resumeAt;
        }

        /// <summary>One frame: Awake and OnEnable, Start, FixedUpdate, Update, coroutines, then a pending level load.</summary>
        public static void Frame()
        {
            Time.time += Time.deltaTime;
            MonoBehaviour[] behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awake))
            {
                if (!Live(behaviour))
                    continue;
                behaviour.awake = true;
                Send(behaviour, "Awake");
                if (Live(behaviour))
                    Send(behaviour, "OnEnable");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.awake && !b.started))
            {
                if (!Live(behaviour))
                    continue;
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            // In this stub, FixedUpdate runs exactly once per frame, just before Update; Unity
            // calls it on a fixed timestep, zero or more times per frame.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started))
                {
                    if (Live(behaviour))
                        Send(behaviour, message);
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (Live(routine.owner))
                    Step(routine);
                else
                    routines.Remove(routine);
            }
            // A load here only records the index and destroys objects not marked
            // DontDestroyOnLoad; unlike in Unity, no objects of the new scene are created.
            if (Application.levelToLoad >= 0)
            {
                Application.loadedLevel = Application.levelToLoad;
                Application.levelToLoad = -1;
                foreach (GameObject gameObject in objects.ToArray())
                {
                    if (!gameObject.keepOnLoad)
                        Object.Destroy(gameObject);
                }
            }
        }

        /// <summary>Empties the scene, time, input, PlayerPrefs and the loaded level, as a new launch.</summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
                Object.Destroy(gameObject);
            routines.Clear();
            Time.time = 0;
            Time.deltaTime = 0.02f;
            Input.acceleration = new Vector3();
            Input.touches = new Touch[0];
            PlayerPrefs.ints.Clear();
            Application.loadedLevel = 0;
            Application.levelToLoad = -1;
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.gameObject.activeSelf;
        }

        internal static object Send(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            object[] parameters = method.GetParameters().Length == 0 ? null : args;
            return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, parameters, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps, resumeAt = Time.time };
            routines.Add(routine);
            Step(routine);
        }

        // Runs on while the wait is over, so a wait of zero or less ends at once.
        static void Step(Routine routine)
        {
            while (routine.resumeAt <= Time.time)
            {
                if (!routine.steps.MoveNext())
                {
                    routines.Remove(routine);
                    return;
                }
                // Only WaitForSeconds may be yielded here: yield return null throws when .seconds
                // is read, and other types fail the cast, whereas Unity waits one frame for null.
                routine.resumeAt = Time.time + ((WaitForSeconds)routine.steps.Current).seconds;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Fixed at 0.02 s unless the host sets it; Unity measures each frame's length.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    /// <summary>Set by the host: the device's tilt and the touches of this frame.</summary>
    public static class Input
    {
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public static class Screen
    {
        public static int width = 1400;
        public static int height = 700;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>Kept in memory for the run, as the host's prefs would be until a new launch.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteKey(string key)
        {
            ints.Remove(key);
        }
    }

    public static class Application
    {
        internal static int levelToLoad = -1;
        static string dataPath = Path.Combine(Path.GetTempPath(), "tilt-maze");

        public static int loadedLevel { get; internal set; }

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataPath); return dataPath; }
            set { dataPath = value; }
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        /// <summary>
        /// Only sends OnApplicationQuit to every object; unlike a Unity player, the program keeps
        /// running.
        /// </summary>
        public static void Quit()
        {
            foreach (GameObject gameObject in Engine.objects.ToArray())
                gameObject.SendMessage("OnApplicationQuit", null);
        }
    }
}
