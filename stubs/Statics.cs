// Stand-in for Unity's static services (UnityEngine, UnityEngine.SceneManagement): time, input set by
// the host or a test, the application, the log, preferences in memory, resources and scene loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
        public static float timeSinceLevelLoad;
        public static float unscaledTime;
    }

    /// <summary>The host or a test sets the fields; the scripts read them through Unity's calls.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static bool mouseHeld, mouseDown, mouseUp;
        public static List<Touch> touches = new List<Touch>();
        public static List<KeyCode> keys = new List<KeyCode>();

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Only button 0 is modelled: any other button always reads false here, while Unity reports
        /// each mouse button.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        internal static void Clear()
        {
            mousePosition = acceleration = Vector3.zero;
            mouseHeld = mouseDown = mouseUp = false;
            touches.Clear();
            keys.Clear();
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { Escape = 27 }

    /// <summary>Unity's numbers for the platforms that the scripts test.</summary>
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform;
        public static event Action quitting;

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        /// <summary>
        /// The process does not exit here: the printed line and the quitting event stand for the
        /// quit that Unity's player performs.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void SetString(string key, string value) { values[key] = value; }
    }

    /// <summary>Loads from the Resources folder that src/ ships beside the program; null where nothing is there.</summary>
    public static class Resources
    {
        /// <summary>
        /// Unity loads the asset's content; this only creates an empty object of the asked type,
        /// named after the file, when a matching file exists.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(dir) || !Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Any())
            {
                return null;
            }
            var asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public class WWW
    {
        /// <summary>Spaces become '+', as Unity's does.</summary>
        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>The load happens at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }

        /// <summary>
        /// An unknown name throws here, from First, whereas Unity logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = Engine.scenes.First(s => s.Value.name == sceneName).Key;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scenes[Engine.activeScene].name };
        }
    }
}
