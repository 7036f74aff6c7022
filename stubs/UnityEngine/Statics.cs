// Stand-in for Unity's static services: Time, Screen, Application, PlayerPrefs, Resources, Debug and friends, run headless.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace UnityEngine
{
    public sealed class Time
    {
        internal static double s_Time;
        internal static double s_Unscaled;
        private static float s_TimeScale = 1f;

        public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }
        public static float deltaTime { get; internal set; }
        internal static int frameCount { get; set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = Math.Max(0f, value); }
        }
    }

    public sealed class Screen
    {
        public static int width = 720;
        public static int height = 1280;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public sealed class Application
    {
        private static string s_DataPath;

        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                    s_DataPath = Path.GetFullPath("save");
                return s_DataPath;
            }
            // Unity's persistentDataPath is read-only. Here it can be set, and setting it drops
            // the loaded PlayerPrefs so they are read from the new folder.
            set
            {
                s_DataPath = Path.GetFullPath(value);
                PlayerPrefs.Unload();
            }
        }

        /// <summary>
        /// Only logged here; Unity opens the address in a browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        // Unity's event when the player quits; the host ends the program on it
        public static event Action quitting;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }
    }

    public sealed class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public sealed class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }

    public class WWW
    {
        /// <summary>
        /// Spaces become %20 here, where Unity's EscapeURL writes them as +.
        /// </summary>
        public static string EscapeURL(string s)
        {
            return Uri.EscapeDataString(s);
        }
    }

    // saved keys in <persistentDataPath>/PlayerPrefs.json, written on every change
    public sealed class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static Store s_Store;
        private static string s_LoadedFrom;

        internal static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        internal static void Unload()
        {
            s_Store = null;
            s_LoadedFrom = null;
        }

        private static Store Data
        {
            get
            {
                string path = FilePath;
                if (s_Store == null || s_LoadedFrom != path)
                {
                    s_LoadedFrom = path;
                    s_Store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : null;
                    if (s_Store == null)
                        s_Store = new Store();
                }
                return s_Store;
            }
        }

        public static void SetString(string key, string value)
        {
            Data.Strings[key] = value;
            Save();
        }

        public static string GetString(string key)
        {
            string v;
            return Data.Strings.TryGetValue(key, out v) ? v : "";
        }

        public static bool HasKey(string key)
        {
            return Data.Strings.ContainsKey(key);
        }

        internal static void Save()
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }
    }

    public class ScriptableObject : Object
    {
        internal static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            // The instance is named after its type here; Unity's CreateInstance leaves the name
            // empty.
            so.name = type.Name;
            return so;
        }
    }

    public class TextAsset : Object
    {
        private string m_Text;

        internal TextAsset(string text)
        {
            m_Text = text;
        }

        public string text { get { return m_Text; } }
    }

    // loads data files from <Folder>/<path> with .json, .txt, .bytes, .wav or no extension
    public sealed class Resources
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        private static string Read(string path, out string file)
        {
            foreach (string ext in new[] { ".json", ".txt", ".bytes", ".wav", "" })
            {
                file = Path.Combine(Folder, path + ext);
                if (File.Exists(file))
                    return File.ReadAllText(file);
            }
            file = null;
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            string file;
            string text = Read(path, out file);
            if (text == null)
                return null;
            string name = Path.GetFileNameWithoutExtension(file);
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                TextAsset asset = new TextAsset(text);
                asset.name = name;
                return asset as T;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                ScriptableObject so = ScriptableObject.CreateInstance(typeof(T));
                JsonConvert.PopulateObject(text, so);
                so.name = name;
                return so as T;
            }
            if (typeof(T) == typeof(AudioClip))
            {
                // no sound device: the clip stands for its file, which is not decoded
                return new AudioClip { name = name } as T;
            }
            // Any other type, prefabs included, gives null here, where Unity would load the asset.
            return null;
        }
    }

    public sealed class Debug
    {
        public static bool Quiet;

        /// <summary>
        /// Always false here, as in a release player; in the Unity Editor and in development builds
        /// Unity gives true.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        public static void Log(object message)
        {
            if (!Quiet)
                Console.Out.WriteLine(Text(message));
        }

        public static void Log(object message, Object context) { Log(message); }

        public static void LogWarning(object message)
        {
            if (!Quiet)
                Console.Out.WriteLine("Warning: " + Text(message));
        }

        public static void LogWarning(object message, Object context) { LogWarning(message); }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + Text(message));
        }

        public static void LogError(object message, Object context) { LogError(message); }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }

        // pausing and drawing lines mean nothing headless
        public static void Break()
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest)
        {
        }
    }

    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped here; Unity's RangeAttribute keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type;

        public RequireComponent(Type requiredComponent)
        {
            m_Type = requiredComponent;
        }
    }
}

namespace UnityEngine.Analytics
{
    // the privacy service needs the network, which is not here
    public class DataPrivacy
    {
        public static void FetchPrivacyUrl(Action<string> success, Action<string> failure = null)
        {
            if (failure != null)
                failure("offline");
        }

        /// <summary>
        /// The answer is always "not opted out" here, without asking the service.
        /// </summary>
        public static void FetchOptOutStatus(Action<bool> optOutAction = null)
        {
            if (optOutAction != null)
                optOutAction(false);
        }
    }
}
