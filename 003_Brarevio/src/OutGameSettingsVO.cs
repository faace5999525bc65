/*
 * Keeps the out-of-game settings in one LocalSaveData, which is stored as JSON under the
 * PlayerPrefs key LocalSaveData. These settings cover screen, quality, language, volumes, the
 * tutorial flag, the DLC skin and the ending. Each setting is a reactive property whose
 * subscription, set up in Awake, copies changes into LocalSaveData. LoadLocalSaveData replaces
 * LocalSaveData and pushes every stored value back through those properties, so Awake must run
 * first for loaded values to reach Unity.
 */
using UniRx;
using System;
using Steamworks;
using UnityEngine;

[Serializable]
public class LocalSaveData
{
    public int resolutionType = 0;
    public int screenMode = 0;
    public int graphicsQualityMode = 2;
    public Language language;

    //オーディオ
    public float bgmVolume;
    public float seVolume;
    public float voiceVolume;

    //チュートリアル
    public bool hasFinishedTutorial;

    //スキン
    public bool isDlcSkin1Enabled;

    //クリア演出
    public bool hasEndingDisplayed;
}

public class OutGameSettingsVO : SingletonMonoBehaviour<OutGameSettingsVO>
{
    public static AppId_t dlcSkinPack1Id = new AppId_t(0u);

    private const string SAVE_DATA_PATH = "settings.txt";
    private LocalSaveData localSaveData = new LocalSaveData();

    public ReactiveProperty<ResolutionType> resolutionTypeReactiveProperty = new ReactiveProperty<ResolutionType>();
    public ReactiveProperty<ScreenMode> screenModeReactiveProperty = new ReactiveProperty<ScreenMode>();
    public ReactiveProperty<GraphicsQualityMode> graphicsQualityModeReactiveProperty = new ReactiveProperty<GraphicsQualityMode>(GraphicsQualityMode.High);
    public ReactiveProperty<Language> languageReactiveProperty = new ReactiveProperty<Language>(Language.EN);

    public FloatReactiveProperty bgmVolume = new FloatReactiveProperty();
    public FloatReactiveProperty seVolume = new FloatReactiveProperty();
    public FloatReactiveProperty voiceVolume = new FloatReactiveProperty();

    public bool HasFinishedTutorial
    {
        get
        {
            return localSaveData.hasFinishedTutorial;
        }
        set
        {
            localSaveData.hasFinishedTutorial = value;
        }
    }
    public bool HasEndingDisplayed
    {
        get
        {
            return localSaveData.hasEndingDisplayed;
        }
        set
        {
            localSaveData.hasEndingDisplayed = value;
        }
    }

    /// <summary>
    /// Set once in Awake from Steam's installed-DLC check.
    /// </summary>
    bool isDlcSkinPack1Installed;

    public bool IsDLCSkinPack1Enabled
    {
        get
        {
            // Reads true only when the player has enabled the skin and the DLC is installed. The
            // setter stores only the player's choice.
            return localSaveData.isDlcSkin1Enabled && isDlcSkinPack1Installed;
        }
        set
        {
            localSaveData.isDlcSkin1Enabled = value;
        }
    }

    private void Awake()
    {
        base.Awake();

        // Forces 1280x720 full screen, quality level 1, no vsync and 30 fps before any saved
        // settings are loaded.
        InitializeGraphicsSettings(); //LoadLocalSaveDataをブロックしない

        // DLC
        isDlcSkinPack1Installed = SteamApps.BIsDlcInstalled(dlcSkinPack1Id);

        //画面設定
        resolutionTypeReactiveProperty
            .Subscribe(r =>
            {
                // Each subscription mirrors its value into LocalSaveData. The quality and
                // screen-mode subscriptions also apply the value to Unity.
                localSaveData.resolutionType = (int)r;
            })
            .AddTo(this);
        graphicsQualityModeReactiveProperty
            .Subscribe(q =>
            {
                // UniRx delivers a property's current value on subscribe, so this runs at once
                // with High and overrides the quality level set by InitializeGraphicsSettings.
                QualitySettings.SetQualityLevel((int)q);
                localSaveData.graphicsQualityMode = (int)q;
            })
            .AddTo(this);
        screenModeReactiveProperty
            .Subscribe(s =>
            {
                localSaveData.screenMode = (int)s;
                UpdateScreenMode();
            })
            .AddTo(this);

        //ボリューム設定
        bgmVolume
            .Subscribe(v => localSaveData.bgmVolume = v);
        seVolume
            .Subscribe(v => localSaveData.seVolume = v);
        voiceVolume
            .Subscribe(v => localSaveData.voiceVolume = v);

        // 言語
        languageReactiveProperty
            .Subscribe(l => localSaveData.language = l)
            .AddTo(this);
    }

    void InitializeGraphicsSettings(){
        Screen.fullScreenMode = FullScreenMode.MaximizedWindow;
        Screen.SetResolution(1280, 720, true, 30);
        QualitySettings.SetQualityLevel(1);
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
    }

    public void LoadLocalSaveData()
    {
        // With no saved entry, nothing changes, so the defaults already mirrored in by Awake's
        // subscriptions stay in place.
        if (PlayerPrefs.HasKey("LocalSaveData"))
        {
            localSaveData =
            JsonUtility.FromJson<LocalSaveData>(PlayerPrefs.GetString("LocalSaveData"));
            SetLocalSaveData();
        }
    }

    public void SaveLocalSettingsData()
    {
        PlayerPrefs.SetString("LocalSaveData", JsonUtility.ToJson(localSaveData));
    }

    private void SetLocalSaveData()
    {
        // Each stored int is an index into Enum.GetValues, which lists values in ascending order.
        // For example, graphicsQualityMode 2 picks the third GraphicsQualityMode, and an index
        // past the end throws. Forcing notification re-runs the subscriptions even for unchanged
        // values, so quality and screen mode are applied again.
        resolutionTypeReactiveProperty.SetValueAndForceNotify(
            ((ResolutionType[])Enum.GetValues(typeof(ResolutionType)))[localSaveData.resolutionType]);

        screenModeReactiveProperty.SetValueAndForceNotify(
            ((ScreenMode[])Enum.GetValues(typeof(ScreenMode)))[localSaveData.screenMode]);

        graphicsQualityModeReactiveProperty.SetValueAndForceNotify(
            ((GraphicsQualityMode[])Enum.GetValues(typeof(GraphicsQualityMode)))[localSaveData.graphicsQualityMode]);

        languageReactiveProperty.SetValueAndForceNotify(localSaveData.language);

        bgmVolume.SetValueAndForceNotify(localSaveData.bgmVolume);
        seVolume.SetValueAndForceNotify(localSaveData.seVolume);
        voiceVolume.SetValueAndForceNotify(localSaveData.voiceVolume);

        // Writes the loaded flag back into the same LocalSaveData through the property. The ending
        // and DLC flags are read straight from LocalSaveData.
        HasFinishedTutorial = localSaveData.hasFinishedTutorial;
    }

    public void SetResolution(ResolutionType resolutionType)
    {
        resolutionTypeReactiveProperty.Value = resolutionType;
    }

    public void ToggleScreenMode()
    {
        // Only FullScreen and Windowed swap; any other mode stays as it is. The full-screen flag
        // is reapplied either way.
        switch (screenModeReactiveProperty.Value)
        {
            case ScreenMode.FullScreen:
                screenModeReactiveProperty.Value = ScreenMode.Windowed;
                break;
            case ScreenMode.Windowed:
                screenModeReactiveProperty.Value = ScreenMode.FullScreen;
                break;
        }
        UpdateScreenMode();
    }

    private void UpdateScreenMode()
    {
        Screen.fullScreen = screenModeReactiveProperty.Value == ScreenMode.FullScreen;
    }

    public void SetBGMVolume(float volume)
    {
        bgmVolume.Value = volume;
    }

    public void SetSEVolume(float volume)
    {
        seVolume.Value = volume;
    }

    public void SetVoiceVolume(float volume)
    {
        voiceVolume.Value = volume;
    }

    public void SetGraphicsQualityMode(int value)
    {
        GraphicsQualityMode[] modes = (GraphicsQualityMode[])Enum.GetValues(typeof(GraphicsQualityMode));
        // A value at or past the enum's count is logged and ignored, so the current mode stays.
        if (value < modes.Length)
        {
            graphicsQualityModeReactiveProperty.Value = modes[value];
        }
        else
        {
            Debug.LogError("Invalid value: SetGraphicsQualityMode");
        }
    }
}
