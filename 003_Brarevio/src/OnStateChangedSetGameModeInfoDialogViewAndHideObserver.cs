/*
 * Maps the selection state to a game mode for the info dialog, then hides the dialog on every
 * emission.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using Brarevio.UI;

internal class OnStateChangedSetGameModeInfoDialogViewAndHideObserver
{
    internal static void Observe(ReactiveProperty<KFLevelSelectState> state, Brarevio.UI.GameModeInfoDialogView gameModeInfoDialogView)
    {
        state.Subscribe(s =>
        {
            // Challenge, Endless, Practice and LevelEdit map to their own modes; Start, Progress,
            // Settings and any unlisted state keep None.
            var gameMode = GameMode.None;
            switch (s)
            {
                case KFLevelSelectState.Challenge: gameMode = GameMode.Challenge; break;
                case KFLevelSelectState.Endless: gameMode = GameMode.Endless; break;
                case KFLevelSelectState.Practice: gameMode = GameMode.Practice; break;
                case KFLevelSelectState.LevelEdit: gameMode = GameMode.LevelEditor; break;
                case KFLevelSelectState.Start: break;
                case KFLevelSelectState.Progress: break;
                case KFLevelSelectState.Settings: break;
            }
            gameModeInfoDialogView.SetGameMode(gameMode);
            // Hiding it after each update means it reappears only when something else activates
            // it, already showing the new mode.
            gameModeInfoDialogView.gameObject.SetActive(false);
        })
        .AddTo(gameModeInfoDialogView);
    }
}
