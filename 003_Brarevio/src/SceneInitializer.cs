/*
 * Boots the game once per process, and only the first SceneInitializer to wake does the work.
 * Awake fixes global time, physics and random state, loads localization keys, then waits frame by
 * frame until the Steam manager and then the Steam utility report ready. After Steam is ready it
 * loads local settings and the level data chosen from the serialized gameMode and level, and
 * registers a quit handler that saves settings and shuts Steam down. It may then hold on a
 * skin-pack dialog until OK is pressed, and finally loads the level scene.
 */
using System.Linq;
using Brarevio;
using Brarevio.Framework;
using MelroBex;
using MelroBex.Model;
using MelroBex.View;
using Steamworks;
using Sirenix.OdinInspector;
using UniRx;
using UniRx.Async;
using UnityEngine;

public class SceneInitializer : MonoBehaviour
{
    private const ulong DeveloperSteamId = 76561190000000000UL;

    /// <summary>
    /// Static, so it survives scene reloads; any later SceneInitializer's Awake returns early
    /// instead of repeating Steam and settings setup.
    /// </summary>
    private static bool IsInitialized { get; set; }
    [SerializeField] private bool isDeveloperEnabled;
    public int level;
    private bool isLoading;
    public GameMode gameMode = GameMode.Title;
    private BoolReactiveProperty isSteamManagerInitialized = new BoolReactiveProperty();
    private BoolReactiveProperty isSteamUtilInitialized = new BoolReactiveProperty();

    private async void Awake()
    {
        bool isDLCSelected = false;

        if (IsInitialized)
        {
            Debug.LogWarning("Already Initialized: Cancel");
            return;
        }

        IsInitialized = true;

        Time.timeScale = 1;
        // With automatic simulation off, physics only advances when code steps it by hand, and the
        // seed of 0 gives the same random sequence on every launch.
        Physics.autoSimulation = false;
        Random.InitState(0);

        var localizationKeys = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.localizeTextListSO.localizationPhrases
            .Select(p => p.jp).ToList();
        SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.localizeTextListSO.notFoundKeys = new LocalizationLogUseCaseInEditor().LoadNotFoundKeys(localizationKeys);
        new SetAppModCursorIfExistsUseCase().Execute();

        var view = FindObjectOfType<NowLoadingView>();
        if (view != null)
        {
            view.InitializeShowDialogBehaviour();
        }

        var smanager = new GameObject("SteamManager").AddComponent<SteamManager>();
        // Copies SteamManager.Initialized into the reactive flag every frame; the await resumes on
        // the first true value, and the polling subscription is then disposed.
        var steamManagerSubscription = Observable.EveryUpdate().Subscribe(_ => isSteamManagerInitialized.Value = SteamManager.Initialized).AddTo(this);
        await this.isSteamManagerInitialized.Where(i => i == true).First();
        steamManagerSubscription.Dispose();

        // Same poll-and-await pattern as above, this time for MySteamUtil.IsInitialized.
        var steamUtilSubscription = Observable.EveryUpdate().Subscribe(_ => isSteamUtilInitialized.Value = MySteamUtil.IsInitialized()).AddTo(this);
        MySteamUtil.Initialize();
        Debug.Log("await: Steam Initializing");
        await this.isSteamUtilInitialized.Where(i => i == true).First();
        Debug.Log("Finished Steam Initialization");
        steamUtilSubscription.Dispose();

        SteamUserStats.RequestCurrentStats();

        var soundManager = SoundManager.Instance;

        SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<CommonController>(MyPrefabType.CommonController).Initialize();
        Debug.Log("Initialized CommonController");

        // Returning true lets the quit go ahead after the not-found keys and local settings are
        // saved and Steam is shut down.
        Application.wantsToQuit += () =>
        {
            new LocalizationLogUseCaseInEditor().SaveNotFoundKeys(SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.localizeTextListSO.notFoundKeys);
            Debug.Log("Saving OutGameSaveData On Quit");
            SingletonMonoBehaviour<OutGameSettingsVO>.Instance.SaveLocalSettingsData();
            Debug.Log("Shutting Down Steam On Quit");
            SteamAPI.Shutdown();
            return true;
        };

        SingletonMonoBehaviour<OutGameSettingsVO>.Instance.LoadLocalSaveData();
        Debug.Log("Loaded OutGameSaveData");
        new SetLanguageIfFirstExecutionUseCase().Execute();

        var audioManager = SingletonMonoBehaviour<AudioManager>.Instance;

        var gameModeVO = GameModeVOCreator.Create(this.gameMode, this.level);
        var levelData = new LevelDataFileLoader().LoadFromResources(gameModeVO.GetLevelDataDirectory());
        levelData.gameMode = this.gameMode;
        Debug.Log("Loaded LevelData: " + gameModeVO.GetLevelDataDirectory());

        // Both conditions must hold: the Steam user must match DeveloperSteamId and the serialized
        // isDeveloperEnabled switch must be on; if either is false, the dialog path stays open.
        var isDeveloper = SteamUser.GetSteamID() == new CSteamID(DeveloperSteamId) && isDeveloperEnabled;

        view?.Initialize();

        var isSkinPack1Installed = SteamApps.BIsDlcInstalled(OutGameSettingsVO.dlcSkinPack1Id);
        // Set to true first so the wait below ends at once, unless the dialog branch resets it to
        // false.
        isDLCSelected = true;
        // The dialog appears only to non-developers who own the skin pack, never in Ending mode,
        // and only when the scene has a loading view to show it in.
        if (!isDeveloper && isSkinPack1Installed && this.gameMode != GameMode.Ending)
        {
            if (view != null)
            {
                isDLCSelected = false;
                view.togglable.ToggleSubject.OnNext(true);

                // Only a MouseDowned value of true ends the selection; the subscription lives as
                // long as this object.
                view.okButton.GetFlag(GraphicViewFlag.MouseDowned)
                    .Where(b => b == true)
                    .Subscribe(_ => isDLCSelected = true)
                    .AddTo(this);
            }
        }
        Debug.Log("await: DLC1 Selecting");
        // Checked every Update; while the dialog is showing, the level scene is not loaded until
        // OK is pressed.
        await UniTask.WaitUntil(() => isDLCSelected, PlayerLoopTiming.Update);
        Debug.Log("Finished DLC1 Selection");

        new SceneLoaderByLevelData().LoadScene(levelData, gameModeVO, 0.5f, null);
    }
}
