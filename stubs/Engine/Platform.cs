// Stand-in for the engine's platform services (UnityEngine, UnityEngine.SceneManagement,
// UnityEngine.EventSystems): time, input, saved preferences, application and screen facts,
// logging, resources and scene loading.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// The fixed step here is the frame length set by the host, unlike Unity, where
        /// fixedDeltaTime is its own settable interval independent of the frame rate.
        /// </summary>
        public static float fixedDeltaTime
        {
            get { return EngineHost.FrameSeconds; }
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal class FrameInput
        {
            public Vector2 position;
            public bool release;
            public bool overUi;
            public Action action;
        }

        internal static FrameInput pending;
        static FrameInput current;
        static Vector3 mouse;

        internal static void Reset()
        {
            pending = null;
            current = null;
            mouse = Vector3.zero;
        }

        internal static void BeginFrame()
        {
            current = pending;
            pending = null;
            if (current == null)
            {
                return;
            }
            mouse = current.position;
            if (current.action != null)
            {
                try
                {
                    current.action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void EndFrame()
        {
            current = null;
        }

        internal static bool PointerOverUi
        {
            get { return current != null && current.overUi; }
        }

        public static Vector3 mousePosition
        {
            get { return mouse; }
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && current != null && current.release;
        }

        /// <summary>
        /// Always false in this stub; Unity reports whether the button is held.
        /// </summary>
        public static bool GetMouseButton(int button)
        {
            return false;
        }

        /// <summary>
        /// Only a release frame shows one touch, in phase Ended; Unity also reports touches as they
        /// begin, move or stay.
        /// </summary>
        public static int touchCount
        {
            get { return current != null && current.release ? 1 : 0; }
        }

        public static Touch GetTouch(int index)
        {
            if (index >= touchCount)
            {
                throw new ArgumentException("Index out of bounds.");
            }
            return new Touch { fingerId = 0, position = current.position, phase = TouchPhase.Ended };
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary, and nothing here writes them to storage, unlike
        /// Unity, which saves preferences on the device.
        /// </summary>
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>The host's view of every saved key and value.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All
        {
            get { return new List<KeyValuePair<string, object>>(values); }
        }
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch,
        English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic,
        Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese,
        Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        /// <summary>The device language; the host sets it.</summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[OpenURL] " + url);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get; set; } = "Console";
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            EngineHost.Write(Convert.ToString(message));
        }

        public static void Log(object message, Object context)
        {
            Log(message);
        }

        public static void LogWarning(object message)
        {
            EngineHost.Write("Warning: " + message);
        }

        public static void LogWarning(object message, Object context)
        {
            LogWarning(message);
        }

        public static void LogError(object message)
        {
            EngineHost.Write("Error: " + message);
        }

        public static void LogError(object message, Object context)
        {
            LogError(message);
        }

        public static void LogException(Exception exception)
        {
            string at = exception.StackTrace == null ? string.Empty : exception.StackTrace.Split('\n')[0].Trim();
            EngineHost.Write("Exception: " + exception.GetType().Name + ": " + exception.Message + " " + at);
        }

        public static void LogException(Exception exception, Object context)
        {
            LogException(exception);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        /// <summary>Reads the file of that name shipped in Resources beside the program.</summary>
        public static T Load<T>(string path) where T : Object
        {
            // Only TextAsset loads; any other type gives null, unlike Unity, which loads any asset
            // type. The first file whose name matches, with any extension, is read.
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string dir = Path.GetDirectoryName(Path.Combine(folder, path));
            if (typeof(T) == typeof(TextAsset) && Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                {
                    return (T)(Object)new TextAsset(File.ReadAllText(file));
                }
            }
            return null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (SceneEntry entry in Engine.scenes.Values)
            {
                if (entry.index == sceneBuildIndex)
                {
                    Engine.pendingScene = entry.name;
                    return;
                }
            }
            Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded.");
        }

        public static Scene GetActiveScene()
        {
            return Engine.activeScene;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// Always an object here; in Unity, current is null when the scene has no EventSystem.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>True only in a frame where the host pressed an interface button.</summary>
        public bool IsPointerOverGameObject()
        {
            return Input.PointerOverUi;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return Input.PointerOverUi;
        }
    }
}
