/*
 * Waits, checking each frame, until SteamManager reports ready, then logs Steam's current game
 * language. An inspector button writes 0 to the hasLanguageSelected stat and stores it.
 */
using UniRx.Async;
using Sirenix.OdinInspector;
using Steamworks;
using UnityEngine;

public class LanguageInitilizer : MonoBehaviour
{
    private async void Start()
    {
        await UniTask.WaitUntil(() =>
        {
            return SteamManager.Initialized;
        });
        Debug.Log(SteamApps.GetCurrentGameLanguage());
    }

    [Button]
    private async void GetStat()
    {
    }

    [Button]
    private async void SetStat(int value)
    {
        SteamUserStats.SetStat("hasLanguageSelected", 0);
        SteamUserStats.StoreStats();
    }
}
