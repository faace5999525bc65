// Stand-in for Steamworks.NET (SteamUser, the signed-in user), written for this project: one fixed user whose id is not the developer's, with a user-data folder under BRAREVIO_DATA.
using System.IO;

namespace Steamworks
{
    public static class SteamUser
    {
        /// <summary>The one user, SteamStandIn.UserSteamId.</summary>
        public static CSteamID GetSteamID()
        {
            return new CSteamID(SteamStandIn.UserSteamId);
        }

        /// <summary>
        /// Gives &lt;data root&gt;/steam/userdata (created if missing). The buffer size is
        /// ignored: the path is never cut short.
        /// </summary>
        public static bool GetUserDataFolder(out string pchBuffer, int cubBuffer)
        {
            string folder = SteamStandInStore.UserDataFolder;
            Directory.CreateDirectory(folder);
            pchBuffer = folder;
            return true;
        }
    }
}
