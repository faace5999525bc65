// Stand-in for Steamworks.NET (SteamUserStats: stats and achievements), written for this project: they are kept in <BRAREVIO_DATA>/steam/stats.json, written by StoreStats and read again by RequestCurrentStats.
using System.Collections.Generic;

namespace Steamworks
{
    /// <summary>
    /// Every stat exists with the value 0 until it is set (as if the game's stat schema defined
    /// it), so GetStat always succeeds. SetStat and SetAchievement change the values held in
    /// memory; StoreStats writes them to the file. The file is read when first needed, again on
    /// RequestCurrentStats, and again whenever the file (or the data root) has changed.
    /// </summary>
    public static class SteamUserStats
    {
        /// <summary>Re-reads the stored stats (changes not yet stored are dropped). Always succeeds.</summary>
        public static bool RequestCurrentStats()
        {
            lock (SteamStandInStore.Lock)
            {
                Load();
                return true;
            }
        }

        /// <summary>Gives the stat's value, 0 if it was never set. Always returns true.</summary>
        public static bool GetStat(string pchName, out int pData)
        {
            lock (SteamStandInStore.Lock)
            {
                int value;
                pData = Current().Stats.TryGetValue(pchName ?? "", out value) ? value : 0;
                return true;
            }
        }

        public static bool SetStat(string pchName, int nData)
        {
            if (string.IsNullOrEmpty(pchName))
            {
                return false;
            }
            lock (SteamStandInStore.Lock)
            {
                Current().Stats[pchName] = nData;
                return true;
            }
        }

        public static bool SetAchievement(string pchName)
        {
            if (string.IsNullOrEmpty(pchName))
            {
                return false;
            }
            lock (SteamStandInStore.Lock)
            {
                Current().Achievements[pchName] = true;
                return true;
            }
        }

        /// <summary>Writes the stats and achievements held in memory to stats.json.</summary>
        public static bool StoreStats()
        {
            lock (SteamStandInStore.Lock)
            {
                Save(Current());
                return true;
            }
        }

        /// <summary>Clears every stat (and the achievements too if asked) and stores the result at once.</summary>
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            lock (SteamStandInStore.Lock)
            {
                var data = Current();
                data.Stats.Clear();
                if (bAchievementsToo)
                {
                    data.Achievements.Clear();
                }
                Save(data);
                return true;
            }
        }

        // ---- stand-in internals ----

        internal sealed class StatsData
        {
            public Dictionary<string, int> Stats { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, bool> Achievements { get; set; } = new Dictionary<string, bool>();
        }

        private static StatsData current;
        private static string loadedPath;
        private static string loadedStamp;

        internal static bool IsAchievementUnlocked(string name)
        {
            lock (SteamStandInStore.Lock)
            {
                bool value;
                return Current().Achievements.TryGetValue(name ?? "", out value) && value;
            }
        }

        internal static void Forget()
        {
            lock (SteamStandInStore.Lock)
            {
                current = null;
                loadedPath = null;
                loadedStamp = null;
            }
        }

        private static StatsData Current()
        {
            string path = SteamStandInStore.StatsFile;
            if (current == null || path != loadedPath || SteamStandInStore.FileStamp(path) != loadedStamp)
            {
                Load();
            }
            return current;
        }

        private static void Load()
        {
            string path = SteamStandInStore.StatsFile;
            var data = SteamStandInStore.ReadJson<StatsData>(path) ?? new StatsData();
            if (data.Stats == null)
            {
                data.Stats = new Dictionary<string, int>();
            }
            if (data.Achievements == null)
            {
                data.Achievements = new Dictionary<string, bool>();
            }
            current = data;
            loadedPath = path;
            loadedStamp = SteamStandInStore.FileStamp(path);
        }

        private static void Save(StatsData data)
        {
            string path = SteamStandInStore.StatsFile;
            SteamStandInStore.WriteJson(path, data);
            current = data;
            loadedPath = path;
            loadedStamp = SteamStandInStore.FileStamp(path);
        }
    }
}
