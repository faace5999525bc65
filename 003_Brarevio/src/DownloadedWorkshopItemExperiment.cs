/*
 * Brings Steam up in two stages before starting the game's common controller. It creates a
 * SteamManager and waits for it, then fills MySteamUtil's folder paths and waits for those. Each
 * wait copies a flag into a reactive property every frame, awaits its first true value, then
 * disposes the poller.
 */
using System.Linq;
using LapinerTools.Common;
using LapinerTools.Steam;
using LapinerTools.Steam.Data;
using LapinerTools.Steam.UI;
using LapinerTools.uMyGUI;
using Steamworks;
using UniRx;
using UnityEngine;
public class DownloadedWorkshopItemExperiment : MonoBehaviour
{
    private async void Start()
    {
        new GameObject("SteamManager").AddComponent<SteamManager>();
        var steamManagerSubscription = Observable.EveryUpdate()
            .Subscribe(_ =>
            {
                isSteamManagerInitialized.Value = SteamManager.Initialized;
            })
            .AddTo(this);
        // ReactiveProperty replays its current value on subscribe, so if the flag is already true
        // the await finishes at once.
        await isSteamManagerInitialized
            .Where(i => i == true)
            .First();
        steamManagerSubscription.Dispose();
        var steamUtilSubscription = Observable.EveryUpdate()
            .Subscribe(_ =>
            {
                isSteamUtilInitialized.Value = MySteamUtil.IsInitialized();

            })
            .AddTo(this);
        MySteamUtil.Initialize();
        await isSteamUtilInitialized
            .Where(i => i == true)
            .First();
        steamUtilSubscription.Dispose();

        SteamUserStats.RequestCurrentStats();

        var soundManager = SoundManager.Instance;

        var commonController = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<CommonController>(MyPrefabType.CommonController);
        commonController.Initialize();
    }

    private BoolReactiveProperty isSteamManagerInitialized = new BoolReactiveProperty();
    private BoolReactiveProperty isSteamUtilInitialized = new BoolReactiveProperty();
}
