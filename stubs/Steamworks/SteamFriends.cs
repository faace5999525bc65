// Stand-in for Steamworks.NET (SteamFriends, the overlay), written for this project: there is no overlay, so the call is logged to the console.
using System;

namespace Steamworks
{
    public static class SteamFriends
    {
        /// <summary>Logs the page that the Steam overlay would open.</summary>
        public static void ActivateGameOverlayToWebPage(string pchURL)
        {
            Console.WriteLine("[Steam stand-in] overlay opens web page: " + pchURL);
        }
    }
}
