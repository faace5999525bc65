/*
 * Starts a level either through an intro dialog or directly. For Challenge, Endless and Practice
 * it shows a letterbox, which is hidden and destroyed once the state leaves Start. It then
 * collects the distinct enemy types of all original waves for the dialog's icons, hooks the
 * observers that set the Unit state and Normal menu when the dialog closes, and fills the mode,
 * level number and title texts. Any other mode skips the dialog and sets the Normal menu and the
 * Unit state at once.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using MelroBex;
using MelroBex.InGame;
using MelroBex.OutGame;

internal class OnLevelStartShowLevelStartDialogOrSkipUseCase
{
	internal static void Execute(
		GameModeVO gameModeVO,
		LevelDataVO levelDataVO,
		GameStateVO gameStateVO,
		LevelStartView levelStartView,
		ReactiveProperty<LevelUIMenu> currentMenuType
	)
	{
		// Membership in this table also decides whether a mode gets the start dialog at all.
		Dictionary<GameMode, LevelStartInfosSO> gameModeInfos = new Dictionary<GameMode, LevelStartInfosSO>
		{
			{GameMode.Challenge, SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.challengeStartInfosSO},
			{GameMode.Endless, SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.endlessStartInfosSO},
			{GameMode.Practice, SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.practiceStartInfosSO},
		};

		if (gameModeInfos.ContainsKey(gameModeVO.GetGameMode()))
		{
			var letterBox = ShowLetterBoxUseCase.Execute();

			gameStateVO.gameState
				.Where(s => s != GameState.Start)
				.Subscribe(_ =>
				{
					HideThenDestroyLetterBoxUseCase.Execute(letterBox, 5);
				})
				.AddTo(letterBox);

			var enemyTypes = new List<EnemyType>();
			levelDataVO.OriginalWaves.ForEach(w =>
			{
				w.EnemyInformationVOs.ForEach(e => { enemyTypes.Add(e.type); });
			});
			// Distinct keeps first-seen order, so waves [A, B] and [B, C] give icons A, B, C.
			enemyTypes = enemyTypes.Distinct().ToList();

			OnLevelStartShowStartDialogsUseCase.Execute(levelStartView, enemyTypes);
			OnLevelStartDialogHiddenSetGameStateUnitObserver.Observe(levelStartView.levelStartDialog.IsShown,
				gameStateVO);
			OnLevelStartDialogHiddenSetMenuTypeAsUnitObserver.Observe(levelStartView.levelStartDialog.IsShown,
				currentMenuType);

			var difficulty = gameModeVO.currentLevel;
			// A null info leaves all three texts untouched.
			var info = gameModeInfos[gameModeVO.GetGameMode()].GetByIndex(difficulty);
			if (info != null)
			{
				LocalizeTextUseCase.SetTextAndTranslationKey(levelStartView.gameModeText,
					MasterData.GameModeNames[gameModeVO.GetGameMode()]);
				// The level number is shown one-based: currentLevel 0 displays "1".
				LocalizeTextUseCase.SetTextAndTranslationKey(levelStartView.levelNumberText,
					(gameModeVO.currentLevel + 1).ToString());
				LocalizeTextUseCase.SetTextAndTranslationKey(levelStartView.titleText, info.name);

				// An empty title hides the title's parent object.
				if (info.name.Length == 0)
					levelStartView.titleText.transform.parent.gameObject.SetActive(false);
			}
		}
		else
		{
			currentMenuType.Value = LevelUIMenu.Normal;
			gameStateVO.gameState.Value = GameState.Unit;
		}
	}
}
