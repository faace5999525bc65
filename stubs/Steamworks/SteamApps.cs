// Stand-in for Steamworks.NET (SteamApps: ownership, DLC, install folder, language), written for this project: DLCs are unpaid unless a test sets them with SteamStandIn.SetDlcInstalled.
using System;
using System.IO;

namespace Steamworks
{
    public static class SteamApps
    {
        internal const string LanguageVariable = "BRAREVIO_STEAM_LANGUAGE";

        /// <summary>False unless SteamStandIn.SetDlcInstalled(appId, true) was called in this process.</summary>
        public static bool BIsDlcInstalled(AppId_t appID)
        {
            return SteamStandIn.IsDlcInstalled(appID.m_AppId);
        }

        /// <summary>True for the game itself and for a DLC that is set as installed.</summary>
        public static bool BIsSubscribedApp(AppId_t appID)
        {
            return appID.m_AppId == SteamStandIn.GameAppId || SteamStandIn.IsDlcInstalled(appID.m_AppId);
        }

        /// <summary>
        /// Gives &lt;data root&gt;/steam/app (created if missing) for any app id, and returns the
        /// length of the path. The buffer size is ignored: the path is never cut short.
        /// </summary>
        public static uint GetAppInstallDir(AppId_t appID, out string pchFolder, uint cchFolderBufferSize)
        {
            string folder = SteamStandInStore.AppInstallFolder;
            Directory.CreateDirectory(folder);
            pchFolder = folder;
            return (uint)folder.Length;
        }

        /// <summary>Steam's language name: "english", or the value of BRAREVIO_STEAM_LANGUAGE (e.g. "japanese").</summary>
        public static string GetCurrentGameLanguage()
        {
            string value = Environment.GetEnvironmentVariable(LanguageVariable);
            return string.IsNullOrWhiteSpace(value) ? "english" : value.Trim();
        }
    }
}
