// Stand-in for Unity's Application, Screen, QualitySettings, Cursor and PlayerPrefs, written for this project.
// Paths live under the folder named by the environment variable BRAREVIO_DATA (default: a folder in the temp directory).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The root of everything the stand-ins write: BRAREVIO_DATA, or a folder in the temp directory.</summary>
        public static string StandInDataRoot
        {
            get
            {
                var root = Environment.GetEnvironmentVariable("BRAREVIO_DATA");
                if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "brarevio");
                Directory.CreateDirectory(root);
                return root;
            }
        }

        static string Folder(string name)
        {
            var path = Path.Combine(StandInDataRoot, name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static string persistentDataPath => Folder("persistent");
        public static string dataPath => Folder("data");
        public static string temporaryCachePath => Folder("cache");

        /// <summary>
        /// A fixed string here; Unity returns the version set in the project's player settings.
        /// </summary>
        public static string version => "1.0.0";
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>Set by Quit when no wantsToQuit handler refused; the host stops its frames on it.</summary>
        public static bool HasQuit { get; private set; }

        public static event Func<bool> wantsToQuit;
        public static event Action quitting;

        public static void Quit() => Quit(0);

        public static void Quit(int exitCode)
        {
            if (wantsToQuit != null)
            {
                foreach (Func<bool> handler in wantsToQuit.GetInvocationList())
                    if (!handler()) return;
            }
            quitting?.Invoke();
            HasQuit = true;
            Debug.Log("Application.Quit");
        }

        internal static void ResetQuit()
        {
            HasQuit = false;
            wantsToQuit = null;
            quitting = null;
        }

        static Application() => EngineLoop.Resetting += ResetQuit;
    }

    public enum FullScreenMode
    {
        FullScreenWindow = 1,
        MaximizedWindow = 2
    }

    public struct Resolution
    {
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.FullScreenWindow;

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
            fullScreen = fullscreen;
        }

        /// <summary>
        /// The refresh rate is ignored here; Unity passes it on to the display.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen, int preferredRefreshRate) => SetResolution(w, h, fullscreen);
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
        public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int level = 3;

        public static int GetQualityLevel() => level;

        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
    }

    public enum CursorMode
    {
        ForceSoftware = 1
    }

    public static class Cursor
    {
        /// <summary>Stand-in only: the texture last set by SetCursor.</summary>
        public static Texture2D CurrentTexture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => CurrentTexture = texture;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> values;

        static string FilePath => Path.Combine(Application.StandInDataRoot, "PlayerPrefs.json");

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (values != null) return values;
                values = File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, JsonElement>();
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            // Each set writes the file at once, unlike Unity, which keeps changes in memory until
            // Save or quit.
            Save();
        }

        public static void SetString(string key, string value) => Set(key, value);

        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) =>
            Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));

        /// <summary>Stand-in only: forgets what was read, so the next read comes from the file (as after a restart).</summary>
        public static void ReloadFromDisk() => values = null;
    }
}
