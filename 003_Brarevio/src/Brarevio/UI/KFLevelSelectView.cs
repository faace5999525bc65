/*
 * Scene component that collects the level select screen's references: menu dialogs and text,
 * settings selectors and sliders, button grids, info dialogs and state-keyed dictionaries. Odin's
 * SerializedMonoBehaviour base lets those dictionaries be filled and saved from the inspector.
 */
using System.Collections.Generic;
using MelroBex;
using TMPro;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using DalriVia.View;

namespace Brarevio.UI
{
	public class KFLevelSelectView:SerializedMonoBehaviour
	{
		public List<DalriVia.View.DeprecatedShowableViewModel> menuDialogs;
		public TextMeshProUGUI menuText;

		public GridLayoutGroup subButtonsGrid;
		
		public EnumSelectorView screenModeSelector;
		public EnumSelectorView graphicModeSelector;
		public EnumSelectorView languageSelector;

		[SerializeField] public Slider cameraZoomSlider;
		[SerializeField] public Slider cameraHeightSlider;
		[SerializeField] public Slider bgmVolumeSlider;
		[SerializeField] public Slider seVolumeSlider;
		[SerializeField] public Slider voiceVolumeSlider;
		public ConfirmButtonView shutdownButton;
		public GridLayoutGroup challengeButtonsParent;
		public GridLayoutGroup endlessButtonsParent;

		public UnitInfoDialogView unitInfoDialogView;
		public EnemyInfoDialogView enemyInfoDialogView;
		public GameModeInfoDialogView gameModeInfoDialogView;
		public Transform openExtraDialogButton;

		[HideInInspector]public GameObject progressObjects;
		[HideInInspector] public GameObject levelObjects;
		/// <summary>
		/// Its type matches what OnMenuButtonsClickedStateChangeObserver takes, and that observer
		/// needs an entry for every state except Start.
		/// </summary>
		public Dictionary<KFLevelSelectState, Button> menueButtons = new Dictionary<KFLevelSelectState, Button>();
		/// <summary>
		/// Its type matches OnStateChangedDialogShowAndHideObserver, where a state with no entry
		/// simply hides every dialog.
		/// </summary>
		public Dictionary<KFLevelSelectState, GameObject> dialogs = new Dictionary<KFLevelSelectState, GameObject>();

		/// <summary>
		/// Odin draws this as an inspector button, so the extra-dialog setup can be run in the
		/// editor on this view's transform.
		/// </summary>
		[Button]
		void CreateButtons()
		{
			new MelroBex.LevelSelectExtraDialogUseCase().Initialize(transform);
		}

		public Dictionary<LevelSelectSubButtonType, LevelSelectButtonInfo> subButtonsInfo = new Dictionary<LevelSelectSubButtonType, LevelSelectButtonInfo>();

		[HideInInspector]
		public Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons = new Dictionary<LevelSelectSubButtonType, TextButtonView>();


	}
}
