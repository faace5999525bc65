/*
 * Holds the trigger colliders, the turning transform and the hit-range markers used for target
 * finding, and starts the finder once.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class UEUnitMultipleTargetFinderView : ObserveVOView
{
    public List<ColliderManager> foundEnemies;
    public Transform enemyFindTransform;
    public List<GameObject> hitRanges;

    private bool isInitialized = false;
    public override void ObserveVO(IObservableVO given)
    {
        // isInitialized makes any later UEUnitVO delivery do nothing, so the subscriptions are not
        // duplicated.
        if (given is UEUnitVO vo && !isInitialized)
        {
            isInitialized = true;
            UEUnitMultipleTargetFinderObserver.Observe(this, vo);

            // On Trainer, hide hit range
            vo.notifiedState.Where(s => s == UEUnitState.Spawn)
            .Subscribe(_ =>
            {
                // Every hit-range object is hidden each time the unit spawns.
                hitRanges.ForEach(r => r.SetActive(false));
            })
            .AddTo(this);
        }
    }
}
