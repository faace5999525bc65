/*
 * Holds the scene references for the level-select screen: one root object per menu, the buttons
 * that switch between menus, and the controls inside the unit, challenge, endless, practice, edit
 * and settings menus. It has no behaviour of its own; every member is a field for other code to
 * use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectView : MonoBehaviour, ILevelSelectView, IView
{
    public AnimationTextView menuTitle;

    /// <summary>
    /// One root object per mode menu, including settings and credits.
    /// </summary>
    public GameObject unitModeMenu;
    public GameObject progressModeMenu;
    public GameObject challengeModeMenu;
    public GameObject endlessModeMenu;
    public GameObject practiceModeMenu;
    public GameObject levelEditModeMenu;
    public GameObject settingsModeMenu;
    public GameObject creditModeMenu;

    public Slider cameraZoomSlider;
    public Slider cameraHeightSlider;

    // -- unit mode
    public AnimationUIView toUnitModeButton;
    public AnimationUIView toChallengeModeButton;
    public AnimationUIView toEndlessModeButton;
    public AnimationUIView toPracticeModeButton;
    public AnimationUIView toLevelEditModeButton;
    public AnimationUIView toSettingsButton;

    /// <summary>
    /// The unit display tile reuses the terrain-tile component type.
    /// </summary>
    public EditableTerrainView unitDisplayTile;
    /// <summary>
    /// The unit selector is a down button, a text and an up button.
    /// </summary>
    public AnimationUIView unitSelectorDownButton;
    public AnimationTextView unitSelectorText;
    public AnimationUIView unitSelectorUpButton;
    public AnimationTextView unitNameText;

    public GameObject unitInfo;
    /// <summary>
    /// 戦闘情報表示用
    /// </summary>
    public AnimationUIView unitInfoToggleButton;
    /// <summary>
    /// 戦闘情報表示用
    /// </summary>
    public Image unitInfoBackground;
    /// <summary>
    /// The unit info section keeps both a list of icons and separate texts for attack, range,
    /// frequency, target, special and description.
    /// </summary>
    public List<AnimationUIView> unitIcons;
    public Text unitAttackRateText;
    public Text unitAttackRangeText;
    public Text unitAttackFrequencyText;
    public Text unitAttackTargetText;
    public Text unitAttackSpecialText;
    public Text unitInfoText;

    // -- challenge mode
    public AnimationUIView challengeLevelDownButton;
    /// <summary>
    /// Challenge and endless menus each pair a level text with down and up buttons.
    /// </summary>
    public AnimationTextView challengeLevelText;
    public AnimationUIView challengeLevelUpButton;
    public AnimationUIView challengePlayButton;

    // -- endless mode
    public AnimationUIView endlessPlayButton;
    public AnimationUIView endlessLevelDownButton;
    public AnimationTextView endlessLevelText;
    public AnimationUIView endlessLevelUpButton;
    public AnimationUIView endlessRankingButton;
    /// <summary>
    /// The leaderboard has a prefab field assigned in the inspector and a separate instance field
    /// that HideInInspector keeps out of it, so the instance is set from code.
    /// </summary>
    public MySteamLeaderboards endlessLeaderboardPrefab;
    [HideInInspector]
    public MySteamLeaderboards endlessLeaderboardInstance;

    // -- practice mode
    public AnimationUIView practicePlayButton;

    // -- edit mode
    public AnimationUIView levelEditPlayButton;
    public AnimationUIView workshopButton;

    // -- settings mode
    public AnimationUIView toggleFullscreenButton;
    public Text screenModeText;
    /// <summary>
    /// Each volume slider has a matching button field: bgm, se and voice.
    /// </summary>
    public Slider bgmVolumeSlider;
    public Slider seVolumeSlider;
    public Slider voiceVolumeSlider;
    public AnimationUIView bgmVolumeButton;
    public AnimationUIView seVolumeButton;
    public AnimationUIView voiceVolumeButton;
    /// <summary>
    /// Graphics quality uses the same slider-plus-button pairing.
    /// </summary>
    public Slider graphicsQualitySlider;
    public AnimationUIView qualityButton;
    /// <summary>
    /// The shutdown button is a ConfirmButtonView, unlike the AnimationUIView buttons around it.
    /// </summary>
    public ConfirmButtonView shutdownButton;
    public SubStructureInitializer subStructure;
    public Text rankText;
    public MousePointerTargetSetterView targetSetter;

    public GameObject demoInfo;
}
