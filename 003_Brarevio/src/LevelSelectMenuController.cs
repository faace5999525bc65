/*
 * Holds the inspector-assigned references for the level select screen. These are the buttons for
 * detail, normal, fullscreen, unlock, reset and shutdown, the screen label, the volume and
 * graphics-quality sliders with their SE and voice buttons, the normal and detail LevelMenu
 * panels, and a save-delete confirmation dialog with its execute and cancel buttons and audio
 * source. The class body shown declares only serialized fields and no methods.
 */
using System.Collections.Generic;
using LapinerTools.Steam.Data;
using LapinerTools.Steam.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UniRx;
using UnityEngine.UI;

public class LevelSelectMenuController : MonoBehaviour {
    [SerializeField]
    private CommonButtonView showDetailButton = default;
    [SerializeField]
    private CommonButtonView showNormalButton1 = default;
    [SerializeField]
    private CommonButtonView showNormalButton2 = default;
    [SerializeField]
    private CommonButtonView toggleFullscreenButton = default;
    [SerializeField]
    private CommonButtonView levelUnlockButton = default;
    [SerializeField]
    private CommonButtonView resetDataButton = default;
    [SerializeField]
    private CommonButtonView shutdownButton = default;
    [SerializeField]
    private Text screenText = default;
    [SerializeField]
    private Slider bgmVolumeSlider = default;
    [SerializeField]
    private Slider seVolumeSlider = default;
    [SerializeField]
    private Slider voiceVolumeSlider = default;
    [SerializeField]
    private Slider graphicsQualitySlider = default;
    [SerializeField]
    private Button seVolumeButton = default;
    [SerializeField]
    private Button voiceVolumeButton = default;
    /// <summary>
    /// Both panels are LevelMenu instances, so their Show with doHideOthers set hides every other
    /// LevelMenu.
    /// </summary>
    [SerializeField]
    private LevelMenu normalMenu = default;
    [SerializeField]
    private LevelMenu detailMenu = default;
    [SerializeField]
    private SubStructureInitializer subStructureInitializer = default;
    [SerializeField]
    private CenterUIAnimation saveDeleteDialog = default;
    [SerializeField]
    private CommonButtonView saveDeleteExecuteButton = default;
    [SerializeField]
    private CommonButtonView saveDeleteCancelButton = default;
    [SerializeField]
    private AudioSource saveDeleteAudioSource = default;
    /// <summary>
    /// Text views, one list entry per level display.
    /// </summary>
    [SerializeField]
    private List<CommonTextView> levelDisplays = default;
}
