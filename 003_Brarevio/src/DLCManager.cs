/*
 * At Start, if Steam is initialized, it logs twice whether the user is subscribed to the given app
 * id.
 */
using Steamworks;
using UnityEngine;

public class DLCManager : MonoBehaviour
{
    private void Start()
    {
        if (SteamManager.Initialized)
        {
            Debug.Log("My Game: " + SteamApps.BIsSubscribedApp((AppId_t) 0u).ToString());
            Debug.Log("My Game: " + SteamApps.BIsSubscribedApp((AppId_t) 0u).ToString());
        }
    }
}
