// Stand-in for Steamworks.NET (where the stand-in keeps Steam's data on disk), written for this project: paths under BRAREVIO_DATA and small JSON read/write helpers.
using System;
using System.IO;
using System.Text.Json;

namespace Steamworks
{
    /// <summary>
    /// Where the Steam stand-in keeps its files. Every path is worked out again at each call,
    /// so a test may point BRAREVIO_DATA somewhere else between runs.
    /// </summary>
    internal static class SteamStandInStore
    {
        internal const string DataRootVariable = "BRAREVIO_DATA";

        /// <summary>All stand-in file access goes through this lock.</summary>
        internal static readonly object Lock = new object();

        /// <summary>The directory named by BRAREVIO_DATA, or &lt;temp&gt;/brarevio.</summary>
        internal static string DataRoot
        {
            get
            {
                string value = Environment.GetEnvironmentVariable(DataRootVariable);
                if (string.IsNullOrWhiteSpace(value))
                {
                    value = Path.Combine(Path.GetTempPath(), "brarevio");
                }
                return Path.GetFullPath(value);
            }
        }

        internal static string SteamFolder => Path.Combine(DataRoot, "steam");
        internal static string UserDataFolder => Path.Combine(SteamFolder, "userdata");
        internal static string AppInstallFolder => Path.Combine(SteamFolder, "app");
        internal static string StatsFile => Path.Combine(SteamFolder, "stats.json");
        internal static string LeaderboardsFile => Path.Combine(SteamFolder, "leaderboards.json");
        internal static string WorkshopFolder => Path.Combine(SteamFolder, "workshop");
        internal static string WorkshopIdsFile => Path.Combine(WorkshopFolder, "ids.json");

        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            WriteIndented = true,
        };

        /// <summary>Reads a JSON file, or returns null when it does not exist.</summary>
        internal static T ReadJson<T>(string path) where T : class
        {
            if (!File.Exists(path))
            {
                return null;
            }
            string text = File.ReadAllText(path);
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            return JsonSerializer.Deserialize<T>(text, Options);
        }

        /// <summary>Writes a JSON file whole (through a temporary file), creating its folder.</summary>
        internal static void WriteJson<T>(string path, T value)
        {
            string directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            string temporary = path + ".tmp";
            File.WriteAllText(temporary, JsonSerializer.Serialize(value, Options));
            File.Move(temporary, path, true);
        }

        /// <summary>A value that changes whenever the file is written or removed.</summary>
        internal static string FileStamp(string path)
        {
            var info = new FileInfo(path);
            if (!info.Exists)
            {
                return "missing";
            }
            return info.LastWriteTimeUtc.Ticks + ":" + info.Length;
        }
    }
}
