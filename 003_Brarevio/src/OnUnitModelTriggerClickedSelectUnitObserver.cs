/*
 * Gives each unit model a clickable box collider that force-sets the selected unit type, so
 * clicking the same unit again still notifies and reopens its dialog. The collider is disabled
 * while either info dialog is active.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Brarevio.UI;

internal class OnUnitModelTriggerClickedSelectUnitObserver
{
    internal static void Observe(Dictionary<UnitType, GameObject> unitModels, ReactiveProperty<UnitType> selectedUnitTypeInfo, UnitInfoDialogView unitInfoDialogView, EnemyInfoDialogView enemyInfoDialogView)
    {
        unitModels.ToList().ForEach(kvp =>
        {
            var type = kvp.Key;
            BoxCollider collider = kvp.Value.AddComponent<BoxCollider>();
            // The collider is 0.8 wide, 1.5 tall and 0.8 deep, centred 0.75 up, so it spans local
            // y 0 to 1.5.
            collider.center = Vector3.up * 0.75f;
            collider.size = new Vector3(0.8f, 1.5f, 0.8f);
            collider.OnMouseDownAsObservable().Subscribe(_ =>
            {
                selectedUnitTypeInfo.SetValueAndForceNotify(type);
            })
            .AddTo(collider);
            // Called with both dialog orders so a change in either one's active flag re-evaluates;
            // the collider is enabled only when both are inactive.
            ObserveByActiveForTwoGameObject(collider, unitInfoDialogView.gameObject, enemyInfoDialogView.gameObject);
            ObserveByActiveForTwoGameObject(collider, enemyInfoDialogView.gameObject, unitInfoDialogView.gameObject);
        });
    }

    /// <summary>
    /// ObserveEveryValueChanged polls obj1.activeSelf each frame and emits its initial value and
    /// every change, until obj1 is destroyed.
    /// </summary>
    private static void ObserveByActiveForTwoGameObject(Collider collider, GameObject obj1, GameObject obj2){
        obj1.ObserveEveryValueChanged(o => o.activeSelf).Subscribe( _ =>
        {
            collider.enabled = !obj1.activeSelf && !obj2.activeSelf;
        }).AddTo(obj1);
    }
}
