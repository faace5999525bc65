/*
 * Each time the selected unit type emits, including its current value on subscription, the unit
 * info dialog is set to that type and shown, until the dialog is destroyed.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using Brarevio.UI;

internal class OnSelectedUnitChangedShowUnitInfoObserver
{
    internal static void Observe(ReactiveProperty<UnitType> selectedUnitTypeInfo, UnitInfoDialogView unitInfoDialog)
    {
        selectedUnitTypeInfo.Subscribe(i =>
        {
            unitInfoDialog.SetUnitType(i);
            unitInfoDialog.gameObject.SetActive(true);
        })
        .AddTo(unitInfoDialog);
    }
}
