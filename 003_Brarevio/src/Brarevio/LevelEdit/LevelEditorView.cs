/*
 * Holds the scene references the level editor works with: mode, unit and terrain selectors, wave
 * and enemy controls, camera sliders, file and upload buttons, and the demo canvas. It has no
 * behaviour of its own, and other code reads these public fields directly. The dictionary fields
 * can be filled in the inspector because SerializedMonoBehaviour uses Odin's serializer, which
 * handles Dictionary types that Unity's own serializer skips.
 */
using System.Collections.Generic;
using DalriVia.View;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.LevelEdit
{
    public class LevelEditorView : SerializedMonoBehaviour, ILevelEditView, IView
    {
        public TextMeshProUGUI modeText;
        public DeprecatedGraphicViewModel startButton;
        /// <summary>
        /// One button per editing mode, keyed by the mode it selects.
        /// </summary>
        public Dictionary<LevelEditMode, DeprecatedGraphicViewModel> modeButtons;
        /// <summary>
        /// Each menu GameObject is paired with the list of modes it is tied to, so one menu can
        /// belong to several modes.
        /// </summary>
        public Dictionary<GameObject, List<LevelEditMode>> modeMenues;
        public Dictionary<UnitType, DeprecatedGraphicViewModel> unitButtons;
        public Dictionary<Brarevio.Framework.GraphicViewModel, Brarevio.Framework.ShowableViewModel> toShowableButtons;

        public DeprecatedGraphicViewModel waveMinusButton;
        public TextMeshProUGUI waveText;
        public DeprecatedGraphicViewModel wavePlusButton;

        public Dictionary<EditableTerrainType, DeprecatedGraphicViewModel> terrainButtons;

        public Slider cameraZoomSlider;
        public Slider cameraHeightSlider;

        public DeprecatedGraphicViewModel resetButton;
        /// <summary>
        /// DemoRestrictionUseCase.InitializeLevelEditView hides this button and the load button in
        /// demo mode.
        /// </summary>
        public DeprecatedGraphicViewModel saveButton;
        public DeprecatedGraphicViewModel loadButton;

        /// <summary>
        /// This is a list because there can be several of these buttons; the demo restriction hides
        /// every entry, so each one must be listed here to be hidden.
        /// </summary>
        public List<DeprecatedGraphicViewModel> showUploadDialogButtons;
        public DeprecatedGraphicViewModel levelSelectButton;

        public DeprecatedGraphicViewModel removeCheckpointButton;
        public DeprecatedGraphicViewModel moveUpButton;
        public DeprecatedGraphicViewModel moveDownButton;
        public DeprecatedGraphicViewModel moveRightButton;

        public DeprecatedGraphicViewModel enemyNumberMinusButton;
        public TextMeshProUGUI enemyNumberText;
        public DeprecatedGraphicViewModel enemyNumberPlusButton;
        public DeprecatedGraphicViewModel enemyTypeMinusButton;
        public TextMeshProUGUI enemyTypeText;
        public DeprecatedGraphicViewModel enemyTypePlusButton;
        public DialsView healthDials;
        public DialsView delayDials;
        public DeprecatedGraphicViewModel enemyRemoveButton;
        public DeprecatedGraphicViewModel enemyAddButton;
        /// <summary>
        /// One dial set per resource type, keyed by that type.
        /// </summary>
        public Dictionary<ResourceType, DialsView> resourceDials;

        public GameObject uploadDialog;
        public List<DeprecatedGraphicViewModel> hideUploadDialogButtons;
        public MySteamWorkshopItemUploadScript mySteamWorkshopItemUploadScript;
        public DeprecatedGraphicViewModel screenshotButton;
        public DeprecatedGraphicViewModel uploadButton;

        public List<DeprecatedGraphicViewModel> eraserButtons;

        public List<DeprecatedGraphicViewModel> mousePointerTargetSetterViews;

        public SubStructureInitializer subStructure;

        /// <summary>
        /// Starts in whatever state the scene gives it and is switched on by DemoRestrictionUseCase
        /// in demo mode; nothing in this class changes it.
        /// </summary>
        public GameObject demoCanvas;
    }
}
