// Stand-in for Unity's static services: Time, Screen, Application, PlayerPrefs, Resources, Debug and friends, run headless.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
    public sealed class Time
    {
        internal static double s_Time;
        internal static double s_Unscaled;
        private static float s_TimeScale = 1f;

        public static float time { get { return (float)s_Time; } }
        public static float unscaledTime { get { return (float)s_Unscaled; } }
        public static float realtimeSinceStartup { get { return (float)s_Unscaled; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static int frameCount { get; internal set; }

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

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public sealed class Application
    {
        private static string s_DataPath;

        public static bool QuitRequested;
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static string version { get { return "1.0"; } }

        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                    s_DataPath = Path.GetFullPath("save");
                return s_DataPath;
            }
            set
            {
                s_DataPath = Path.GetFullPath(value);
                PlayerPrefs.Unload();
            }
        }

        public static NetworkReachability internetReachability
        {
            get
            {
                try
                {
                    return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable()
                        ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                }
                catch (Exception)
                {
                    return NetworkReachability.NotReachable;
                }
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            QuitRequested = true;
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

        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public class WWW
    {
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
            public Dictionary<string, int> Ints = new Dictionary<string, int>();
            public Dictionary<string, float> Floats = new Dictionary<string, float>();
            public Dictionary<string, string> Strings = new Dictionary<string, string>();
        }

        private static Store s_Store;
        private static string s_LoadedFrom;

        public static string FilePath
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

        private static void Remove(string key)
        {
            Data.Ints.Remove(key);
            Data.Floats.Remove(key);
            Data.Strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            Remove(key);
            Data.Ints[key] = value;
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            Remove(key);
            Data.Floats[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Remove(key);
            Data.Strings[key] = value;
            Save();
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key) { return GetString(key, ""); }

        public static int GetInt(string key, int defaultValue)
        {
            int v;
            return Data.Ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            float v;
            return Data.Floats.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Data.Strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            s_Store = new Store();
            s_LoadedFrom = FilePath;
            Save();
        }

        public static void Save()
        {
            string path = FilePath;
            Store data = Data;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(data, Formatting.Indented));
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = type.Name;
            return so;
        }
    }

    public class TextAsset : Object
    {
        private string m_Text;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Text = text;
        }

        public string text { get { return m_Text; } }
        public byte[] bytes { get { return Encoding.UTF8.GetBytes(m_Text); } }

        public override string ToString()
        {
            return m_Text;
        }
    }

    // loads data files from <Folder>/<path>.json or .txt
    public sealed class Resources
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        private static string Read(string path, out string file)
        {
            foreach (string ext in new[] { ".json", ".txt", ".bytes", "" })
            {
                file = Path.Combine(Folder, path + ext);
                if (File.Exists(file))
                    return File.ReadAllText(file);
            }
            file = null;
            return null;
        }

        public static Object Load(string path)
        {
            return Load<TextAsset>(path);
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
            return null;
        }
    }

    public sealed class Debug
    {
        public static bool Quiet;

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

        public static void LogFormat(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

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

        public static void Assert(bool condition)
        {
            if (!condition)
                LogError("Assertion failed");
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
                LogError("Assertion failed: " + Text(message));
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
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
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

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public readonly float height;

        public SpaceAttribute() : this(8f)
        {
        }

        public SpaceAttribute(float height)
        {
            this.height = height;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute()
        {
        }

        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string menuItem;

        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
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

        public static void FetchOptOutStatus(Action<bool> optOutAction = null)
        {
            if (optOutAction != null)
                optOutAction(false);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> m_Listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { m_Listeners.Add(call); }
        public void RemoveListener(UnityAction call) { m_Listeners.Remove(call); }
        public void RemoveAllListeners() { m_Listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction a in m_Listeners.ToArray())
                a();
        }
    }
}
