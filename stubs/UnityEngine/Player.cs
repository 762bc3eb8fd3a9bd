// Stand-in for Unity's engine (UnityEngine): time, screen, preferences, level loads, resources,
// the console, and PlayerLoop, the stand-in's own frame loop that plays the part of Unity's player.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain writable fields, so the host can set the size; Unity's Screen.width and
        /// height are read-only.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Application
    {
        public static bool isLoadingLevel { get; internal set; }

        public static void OpenURL(string url)
        {
            // Prints the URL instead of opening it, as Unity does.
            System.Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// The load completes at the end of the next PlayerLoop.Frame.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            isLoadingLevel = true;
            return PlayerLoop.pendingLoad = new AsyncOperation { level = name };
        }
    }

    public class AsyncOperation
    {
        internal string level;
        public bool isDone { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources
    {
        /// <summary>
        /// An AudioClip for each .wav file in Resources/path beside the program, its length taken
        /// from the plain 44-byte header: data bytes over byte rate.
        /// </summary>
        public static Object[] LoadAll(string path)
        {
            var folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
            var clips = new List<Object>();
            if (!Directory.Exists(folder)) return clips.ToArray();
            // Only .wav files become assets here, each an AudioClip with a name and a length.
            // Unity's LoadAll returns every asset in the folder, of any type.
            var files = Directory.GetFiles(folder, "*.wav");
            System.Array.Sort(files);
            foreach (var file in files)
            {
                var header = File.ReadAllBytes(file);
                float length = (float)System.BitConverter.ToInt32(header, 40) / System.BitConverter.ToInt32(header, 28);
                clips.Add(new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = length });
            }
            return clips.ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogWarning(object message) { System.Console.WriteLine(message); }
    }

    public class RequireComponent : System.Attribute
    {
        /// <summary>
        /// The attribute is ignored, so AddComponent attaches only the script. Unity adds the named
        /// component when the script is added.
        /// </summary>
        public RequireComponent(System.Type type) { }
    }

    public class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>
    /// Not Unity's API: what Unity's player does, frame by frame, and the host's levels.
    /// </summary>
    public static class PlayerLoop
    {
        public static readonly Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static AsyncOperation pendingLoad;

        public static void Frame(float seconds = 1 / 60f)
        {
            var load = pendingLoad;
            var waiting = coroutines.ToArray();
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += seconds;
            foreach (var behaviour in Behaviours())
                if (behaviour.on && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (var behaviour in Behaviours())
                if (behaviour.on && behaviour.started) behaviour.Call("Update");
            foreach (var coroutine in waiting)
            {
                if (!coroutines.Contains(coroutine)) continue;
                if (!coroutine.owner.on) coroutines.Remove(coroutine);
                else if (coroutine.Ready) coroutine.Step();
            }
            if (load == null) return;
            foreach (var go in objects.ToArray())
                if (!go.transform.parent && !go.kept) Object.Destroy(go);
            levels[load.level]();
            load.isDone = true;
            Application.isLoadingLevel = false;
            pendingLoad = null;
        }

        /// <summary>
        /// Destroys every object and resets Time, Screen, PlayerPrefs and a pending load.
        /// </summary>
        public static void Clear()
        {
            foreach (var go in objects.ToArray()) Object.Destroy(go);
            coroutines.Clear();
            pendingLoad = null;
            Application.isLoadingLevel = false;
            Time.timeScale = 1;
            Time.deltaTime = Time.time = Time.unscaledTime = 0;
            Screen.width = 1920;
            Screen.height = 1080;
            Screen.sleepTimeout = 0;
            PlayerPrefs.values.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var behaviours = new List<MonoBehaviour>();
            foreach (var go in objects)
                foreach (var component in go.components)
                    if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
            return behaviours;
        }

        /// <summary>
        /// Brings the behaviours under go in line with their objects' activity: Awake the first
        /// time one is active, then OnEnable, or OnDisable once it is no longer active.
        /// </summary>
        internal static void Sync(GameObject go)
        {
            foreach (var component in go.components.ToArray())
            {
                if (!(component is MonoBehaviour) || component.destroyed) continue;
                if (go.activeInHierarchy && !component.awoken)
                {
                    component.awoken = true;
                    component.Call("Awake");
                }
                if (go.activeInHierarchy && !component.on)
                {
                    component.on = true;
                    component.Call("OnEnable");
                }
                else if (!go.activeInHierarchy && component.on)
                {
                    component.on = false;
                    component.Call("OnDisable");
                }
            }
            foreach (var child in go.transform.children.ToArray()) Sync(child.gameObject);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class PointerEventData { }
}
