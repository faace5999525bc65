/*
 * Subscribes to clicks on every sub-button and uses them to drive the game mode info dialog. The
 * four info-type buttons toggle it, and any other sub-button hides it. All subscriptions are bound
 * to the dialog view, so they end when it is destroyed.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using Brarevio.UI;
using UnityEngine;

internal class OnButtonsClickedShowAndHideGameModeInfoDialogObserver
{
    internal static void Observe(Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons, GameModeInfoDialogView gameModeInfoDialogView)
    {
        // Only these keys toggle the dialog, so clicking ChallengeInfo twice shows it and then
        // hides it again.
        var targetTypes = new List<LevelSelectSubButtonType>
        {
            LevelSelectSubButtonType.ChallengeInfo,
            LevelSelectSubButtonType.EndlessInfo,
            LevelSelectSubButtonType.PracticeInfo,
            LevelSelectSubButtonType.LevelEditInfo
        };
        subButtons.ToList().ForEach(kvp =>
        {
            kvp.Value.hitbox
                .OnPointerClickAsObservable()
                .Where(_ => Input.GetMouseButtonUp(0))
                .Subscribe(_ =>
                {
                    // Keys outside targetTypes fall to the else branch, which closes the dialog
                    // even if it was already hidden.
                    if(targetTypes.Contains(kvp.Key))
                    {
                        var isActivated = gameModeInfoDialogView.gameObject.activeSelf;
                        gameModeInfoDialogView.gameObject.SetActive(!isActivated);
                    }
                    else
                        gameModeInfoDialogView.gameObject.SetActive(false);
                })
                .AddTo(gameModeInfoDialogView);
        });
    }
}
