// Stand-in for Steamworks.NET (SteamAPI, the client start-up and shutdown), written for this project: there is no Steam client, so start-up always succeeds.
namespace Steamworks
{
    public static class SteamAPI
    {
        /// <summary>Always succeeds: the stand-in is the Steam client.</summary>
        public static bool Init()
        {
            SteamStandIn.ApiInitialized = true;
            return true;
        }

        public static void Shutdown()
        {
            SteamStandIn.ApiInitialized = false;
        }

        /// <summary>Nothing to do: every stand-in call finishes before it returns.</summary>
        public static void RunCallbacks()
        {
        }
    }
}
