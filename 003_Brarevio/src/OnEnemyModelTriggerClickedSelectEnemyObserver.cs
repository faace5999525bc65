/*
 * Makes each enemy model on the level select screen clickable. It adds a box collider, selects the
 * enemy type on click, and plays a jump tween and a sound on hover. It also disables the collider
 * while either info dialog is open. Click and hover only react in the Progress state.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using Brarevio.UI;

internal class OnEnemyModelTriggerClickedSelectEnemyObserver
{
    internal static void Observe(
        Dictionary<EnemyType, GameObject> enemyModels,
        ReactiveProperty<EnemyType> selectedEnemyTypeInfo,
        ReactiveProperty<KFLevelSelectState> state,
        UnitInfoDialogView unitInfoDialogView,
        EnemyInfoDialogView enemyInfoDialogView)
    {
        enemyModels.ToList().ForEach(kvp =>
        {
            var type = kvp.Key;
            var collider = kvp.Value.AddComponent<BoxCollider>();
            // The collider is sized 0.8 × 1 × 0.8 in local units and carries the mouse events
            // below.
            collider.size = new Vector3(0.8f, 1f, 0.8f);
            collider
                .OnMouseDownAsObservable()
                .Where( _ => state.Value == KFLevelSelectState.Progress)
                .Subscribe(_ => selectedEnemyTypeInfo.SetValueAndForceNotify(type))
                .AddTo(collider);

            // The first child is taken as the model to tween; a model with no children would throw
            // here.
            var model = collider.transform.GetChild(0);
            collider
                .OnMouseEnterAsObservable()
                .Where(_ => state.Value == KFLevelSelectState.Progress)
                .Subscribe(_ => {
                    MyTweener.Tween(model.transform, TweenType.CharacterJump, true);
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter, 0f, false);
                })
                .AddTo(collider);

            // Two calls watch each dialog's active flag, so a change in either one re-evaluates
            // the collider.
            ObserveByActiveForTwoGameObject(collider, unitInfoDialogView.gameObject, enemyInfoDialogView.gameObject);
            ObserveByActiveForTwoGameObject(collider, enemyInfoDialogView.gameObject, unitInfoDialogView.gameObject);
        });
    }

    /// <summary>
    /// Sets collider.enabled to true only when both objects are inactive. This is re-checked
    /// whenever obj1's activeSelf changes; ObserveEveryValueChanged checks every frame and also
    /// emits the initial value.
    /// </summary>
    static void ObserveByActiveForTwoGameObject(Collider collider, GameObject obj1, GameObject obj2)
    {
        obj1
            .ObserveEveryValueChanged(o => o.activeSelf)
            .Subscribe(_ => collider.enabled = (!obj1.activeSelf && !obj2.activeSelf))
            .AddTo(obj1);
    }
}
