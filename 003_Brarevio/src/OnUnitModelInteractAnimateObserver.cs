/*
 * For each unit model, hovering over its box collider while the state is Progress plays the
 * animator's Attack state and a random attack voice for that unit type.
 */
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using System.Linq;
using Brarevio.UI;

internal class OnUnitModelInteractAnimateObserver
{
    internal static void Observe(Dictionary<UnitType, GameObject> unitModels, ReactiveProperty<KFLevelSelectState> state)
    {
        unitModels.ToList().ForEach(kvp =>
        {
            var animator = kvp.Value.GetComponentInChildren<Animator>();
            // If the model has no BoxCollider yet, such as the one the select-unit observer adds,
            // this is null and subscribing fails.
            var boxCollider = kvp.Value.GetComponent<BoxCollider>();
            boxCollider.OnMouseEnterAsObservable().Where(_ => state.Value == KFLevelSelectState.Progress).Subscribe(_ =>
            {
                animator.PlayInFixedTime("Attack");
                SoundManager.Instance.GetVoicePlayer(kvp.Key).PlayRandomly(VoiceType.Attack);
            }).AddTo(animator);
        });
    }
}
