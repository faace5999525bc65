/*
 * Holds the trigger collider set and facing transform read by the target-finding observer, and
 * starts that observer when it receives a unit value object; other value objects are ignored.
 */
using UnityEngine;

public class UEUnitTargetFindView : ObserveVOView
{
    public ColliderManager foundEnemies;
    public Transform enemyFindTransform;

    public override void ObserveVO(IObservableVO vo)
    {
        if (vo is UEUnitVO)
        {
            UEUnitTargetFindObserver.Observe(this, (UEUnitVO)vo);
        }
    }
}
