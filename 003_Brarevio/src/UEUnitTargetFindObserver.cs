/*
 * Drives a unit's targeting from its value object. Once the cooldown counter reaches the unit's
 * cooldown, the found colliders are filtered first by find type (a geometric test) and then by
 * search type (which ones to keep). A non-empty result is stored as the targets, Attack is
 * force-notified and the counter is reset. Separately, each Wave game state turns the find
 * transform to face the nearest found collider while look-at is enabled. Both subscriptions end
 * with the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

public class UEUnitTargetFindObserver
{
    public static void Observe(UEUnitTargetFindView view, UEUnitVO vo)
    {
        // 攻撃の検知
        vo.attackCooldownCount
            .Where(c => vo.attackCooldown <= vo.attackCooldownCount.Value)
            .Subscribe(c =>
            {
                List<EnemyPresenter> validEnemies = GetValidEnemies(view, vo);

                // With no valid enemy the counter is left untouched, so every later change of the
                // counter re-runs this check until something is in range.
                if (0 < validEnemies.Count)
                {
                    vo.targetEnemies = validEnemies;
                    // Force-notify makes subscribers see Attack even when the state was already
                    // Attack from the previous shot.
                    vo.notifiedState.SetValueAndForceNotify(UEUnitState.Attack);
                    // Resetting restarts the cooldown. The value 0 fails the filter above unless
                    // attackCooldown is 0 or less.
                    vo.attackCooldownCount.Value = 0;
                }
            })
            .AddTo(view);

        // ターゲットの方向に向く
        vo.gameStateSubject
            .Where(s => s == GameState.Wave && vo.isLookAtEnemy.Value)
            .Subscribe(s =>
            {
                Transform target = FindNearestTarget(view);

                if (target != null)
                {
                    view.enemyFindTransform.LookAt(target.position);

                    // Only the yaw is kept, so the unit turns horizontally and does not tilt
                    // toward targets above or below it.
                    Vector3 targetRotationEuler = view.enemyFindTransform.eulerAngles;
                    targetRotationEuler.x = 0;
                    targetRotationEuler.z = 0;
                    view.enemyFindTransform.eulerAngles = targetRotationEuler;
                }
            })
            .AddTo(view);
    }

    private static bool IsAnyEnemyInTrigger(ColliderManager colliderManager)
    {
        return 0 < colliderManager.Colliders.Count;
    }

    private static bool IsInRange(EnemyFindType enemyFindType, Vector3 target, Transform transform, float range)
    {
        // Front is a strip test, All accepts every collider, and any type without a case here is
        // rejected.
        switch (enemyFindType)
        {
            case EnemyFindType.Front:
                return IsInRangeFront(transform, target, range);
            case EnemyFindType.All:
                return true;
            case EnemyFindType.Points:
                return IsInRangePoints(target);
            default:
                return false;
        }
    }

    /// <summary>
    /// Works on the XZ plane. Targets behind the unit (angle over 90°) fail; otherwise the sideways
    /// distance from the forward line, hypotenuse times sin(angle), must be within range. For
    /// example, a target 5 units away at 30° is 2.5 off the line and passes with range 3. Distance
    /// straight ahead is not limited.
    /// </summary>
    private static bool IsInRangeFront(Transform transform, Vector3 target, float range)
    {
        target.y = 0f;
        Vector3 position = transform.position;
        position.y = 0f;
        Vector3 direction1 = target - position;
        Vector3 direction2 = transform.forward;

        float absAngle = Vector3.Angle(direction1, direction2);

        if (90 < absAngle)
        {
            return false;
        }

        float hypAngle = absAngle * Mathf.Deg2Rad;
        float hypLength = direction1.magnitude;
        float oppLength = hypLength * Mathf.Sin(hypAngle);

        return oppLength <= range;
    }

    private static bool IsInRangePoints(Vector3 target)
    {
        return false;
    }

    /// <summary>
    /// Null colliders are dropped and the rest are range-tested against the find transform.
    /// Survivors are mapped to the EnemyPresenter on their root object and then narrowed by search
    /// type. An empty trigger gives an empty list.
    /// </summary>
    public static List<EnemyPresenter> GetValidEnemies(UEUnitTargetFindView view, UEUnitVO vo)
    {
        if (IsAnyEnemyInTrigger(view.foundEnemies))
        {
            List<EnemyPresenter> enemies = view.foundEnemies.Colliders
                .Where(c => c != null)
                .Where(c =>
                    IsInRange(vo.enemyFindType, c.transform.position, view.enemyFindTransform, vo.attackRange))
                .Select(c => c.transform.root.GetComponent<EnemyPresenter>())
                .ToList();

            return FilterBySearchType(enemies, view, vo);

        }

        return new List<EnemyPresenter>();
    }

    private static List<EnemyPresenter> FilterBySearchType(List<EnemyPresenter> enemies, UEUnitTargetFindView view, UEUnitVO vo)
    {
        // Distances here are measured from the view's own transform, not the find transform.
        // Search types without a case below return the in-range list unchanged.
        EnemySearchType searchType = vo.enemySearchType;

        switch (searchType)
        {
            case EnemySearchType.Nearest:
                enemies = enemies
                    .OrderBy(e => Vector3.Distance(e.transform.position, view.transform.position))
                    .Take(1)
                    .ToList();
                break;
            // Only grounded enemies qualify, so the result is empty when no in-range enemy is in
            // the Grounding state.
            case EnemySearchType.SingleGrounding:
                enemies = enemies
                    .Where(e => e.GetMoveState() == MoveState.Grounding)
                    .OrderBy(e => Vector3.Distance(e.transform.position, view.transform.position))
                    .Take(1)
                    .ToList();
                break;
            // If a flying enemy is in range only the nearest flyer is kept; otherwise only the
            // nearest enemy.
            case EnemySearchType.NearestFlyingOrNearest:

                List<EnemyPresenter> nearestEnemies = enemies
                    .OrderBy(e => Vector3.Distance(e.transform.position, view.transform.position))
                    .ToList();

                List<EnemyPresenter> takenNearestFlying = nearestEnemies.Where(e => e.GetMoveState() == MoveState.Flying)
                    .Take(1)
                    .ToList();

                if (takenNearestFlying.Count == 0)
                {
                    enemies = nearestEnemies.Take(1).ToList();
                }
                else
                {
                    enemies = takenNearestFlying;
                }
                break;
        }

        return enemies;
    }

    /// <summary>
    /// Unlike GetValidEnemies, this applies no range or search filter and returns the collider's
    /// own transform rather than its root.
    /// </summary>
    private static Transform FindNearestTarget(UEUnitTargetFindView view)
    {
        ColliderManager foundEnemies = view.foundEnemies;
        Transform playerTargetTransform =  view.enemyFindTransform;

        // If every collider is null the filtered sequence is empty and no target is returned.
        if (IsAnyEnemyInTrigger(foundEnemies))
        {
            return foundEnemies.Colliders
                .Where(c => c != null)
                .OrderBy(c => Vector3.Distance(playerTargetTransform.position, c.transform.position))
                .FirstOrDefault()
                ?.transform;
        }

        return null;
    }
}
