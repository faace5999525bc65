/*
 * Every state emission, including the initial one on subscription, hides both the unit and enemy
 * info dialogs, so a state change leaves neither open.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using DG.Tweening;
using Brarevio.UI;

internal class OnStateChangedHideUnitAndEnemyInfoDialogObserver
{
    internal static void Observe(ReactiveProperty<KFLevelSelectState> state, UnitInfoDialogView unitInfoDialogView, EnemyInfoDialogView enemyInfoDialogView)
    {
        state.Subscribe(_ =>
        {
            unitInfoDialogView.gameObject.SetActive(false);
            enemyInfoDialogView.gameObject.SetActive(false);
        })
        .AddTo(unitInfoDialogView);
    }
}
