// Stand-in for Steamworks.NET (no real counterpart: the stand-in's own controls for tests and for the LapinerTools replacement), written for this project: the user, DLC flags, data folders.
using System.Collections.Generic;

namespace Steamworks
{
    /// <summary>
    /// Stand-in-only members (not part of Steam's API). Tests use them to set up what the real
    /// Steam servers would hold; the LapinerTools replacement uses the leaderboard and workshop
    /// members in place of Steam's asynchronous calls.
    /// </summary>
    public static partial class SteamStandIn
    {
        /// <summary>The one user's id. It is not the developer id that SceneInitializer checks.</summary>
        public const ulong UserSteamId = 76561198000000042UL;

        /// <summary>The one user's display name, used for their leaderboard entries.</summary>
        public const string UserName = "Player";

        /// <summary>The game's own Steam app id.</summary>
        public const uint GameAppId = 947430u;

        private static readonly Dictionary<uint, bool> installedDlcs = new Dictionary<uint, bool>();

        /// <summary>True between SteamAPI.Init and SteamAPI.Shutdown.</summary>
        public static bool ApiInitialized { get; internal set; }

        /// <summary>The data root: BRAREVIO_DATA, or &lt;temp&gt;/brarevio. Read again at each call.</summary>
        public static string DataRoot => SteamStandInStore.DataRoot;

        /// <summary>&lt;data root&gt;/steam, which holds everything the stand-in keeps.</summary>
        public static string SteamFolder => SteamStandInStore.SteamFolder;

        /// <summary>Marks a DLC as bought and installed (or not) for this process. All start unpaid.</summary>
        public static void SetDlcInstalled(uint appId, bool installed)
        {
            lock (installedDlcs)
            {
                installedDlcs[appId] = installed;
            }
        }

        public static bool IsDlcInstalled(uint appId)
        {
            lock (installedDlcs)
            {
                bool installed;
                return installedDlcs.TryGetValue(appId, out installed) && installed;
            }
        }

        /// <summary>Whether SetAchievement was called for this achievement (stored or not yet).</summary>
        public static bool IsAchievementUnlocked(string name)
        {
            return SteamUserStats.IsAchievementUnlocked(name);
        }

        /// <summary>
        /// Forgets what this process holds in memory, as a restart would: DLC flags, the API flag,
        /// and stats not yet stored. Files under the data root are left alone.
        /// </summary>
        public static void ResetInMemoryState()
        {
            lock (installedDlcs)
            {
                installedDlcs.Clear();
            }
            ApiInitialized = false;
            SteamUserStats.Forget();
        }
    }
}
