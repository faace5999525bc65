/*
 * Chooses an attack target and turns the unit toward enemies. When the cooldown counter reaches
 * the unit's cooldown, it takes the nearest enemy from the view's trigger colliders and, if that
 * enemy is within the master-data attack range, stores it as the single target, notifies Attack
 * and resets the counter. On Wave game-state events it turns the finder transform toward the
 * nearest enemy while isLookAtEnemy allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

public class UEUnitMultipleTargetFinderObserver
{
    public static void Observe(UEUnitMultipleTargetFinderView view, UEUnitVO vo)
    {
        // The filter compares the counter's current Value with the cooldown; for example, a
        // cooldown of 3 passes at counts 3, 4, 5 and so on until an attack resets the counter, so
        // with no enemy in range the check repeats on each new count.
        vo.attackCooldownCount.Where(c => vo.attackCooldown <= vo.attackCooldownCount.Value)
            .Subscribe(c =>
            {
                // The list is cleared before searching, so a failed search leaves no stale target
                // from the last attack.
                vo.targetEnemies.Clear();
                var nearestEnemy = GetNearestEnemy(view, vo.UnitType);
                // nearestEnemy are not Empty and also near from view
                if (nearestEnemy != null && Vector3.Distance(view.transform.position, nearestEnemy.transform.position) < MasterData.initialUnitVOs[vo.UnitType].attackRange)
                {
                    vo.targetEnemies.Add(nearestEnemy);
                    // The target is stored before Attack is notified, so Attack subscribers
                    // already see it.
                    vo.notifiedState.SetValueAndForceNotify(UEUnitState.Attack);
                    vo.attackCooldownCount.Value = 0;
                }
            })
            .AddTo(view);

        // Skipped while isLookAtEnemy is false, as during the attack clip; only yaw is kept so the
        // unit does not tilt.
        vo.gameStateSubject.Where(s => s == GameState.Wave && vo.isLookAtEnemy.Value)
            .Subscribe(s =>
            {
                var nearestEnemy = GetNearestEnemy(view, vo.UnitType);
                if (nearestEnemy != null)
                {
                    view.enemyFindTransform.LookAt(nearestEnemy.transform.position);
                    var euler = view.enemyFindTransform.eulerAngles;
                    euler.x = 0f;
                    euler.z = 0f;
                    view.enemyFindTransform.eulerAngles = euler;
                }
            })
            .AddTo(view);
    }

    private static EnemyPresenter GetNearestEnemy(UEUnitMultipleTargetFinderView view, UnitType unitType)
    {
        // Checking enemy colliders in trigger
        // Remain false if no enemy in colliders in trigger
        if (IsAnyEnemyInTrigger(view.foundEnemies))
        {
            // Get enemy-having colliders in trigger 
            var enemies = new List<EnemyPresenter>();
            // Each collider maps to the EnemyPresenter on its root object, and null colliders and
            // roots without one are dropped. An enemy with several colliders can appear more than
            // once, which does not change which enemy is nearest.
            view.foundEnemies.ForEach(cm =>
                cm.Colliders.Where(c => c != null)
                    .Select(c => c.transform.root.GetComponent<EnemyPresenter>()).Where(c => c != null).ToList()
                    .ForEach(e => enemies.Add(e)));

            // Return if enemies have something
            if (0 < enemies.Count)
                return enemies.OrderBy(e => Vector3.Distance(view.transform.position, e.transform.position)).First();
        }
        return null;
    }

    private static bool IsAnyEnemyInTrigger(List<ColliderManager> colliderManagers)
    {
        // Returns true if any manager holds colliders, even null ones, so GetNearestEnemy can
        // still find no enemy and return null.
        return colliderManagers.Any(c => 0 < c.Colliders.Count);
    }
}
