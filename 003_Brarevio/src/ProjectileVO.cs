/*
 * Holds live projectiles in a reactive collection, plus the state of each projectile. That state
 * lets a projectile move on each call, pick the nearest enemy to chase and record colliders it has
 * already hit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;

public class ProjectilesVO : AbstractReactiveStack<ProjectileVO>, IObservableVO
{
    private UniRx.ReactiveCollection<ProjectileVO> projectileVOs = new UniRx.ReactiveCollection<ProjectileVO>();

    public override UniRx.ReactiveCollection<ProjectileVO> GetReactiveCollection()
    {
        return projectileVOs;
    }
}

public class ProjectileVO
{
    public ProjectilePresenter projectile;                       // 弾
    public UEUnitVO shooterUnitVO;      // 発射元
    public Vector3 position;            // 現在位置
    public Transform self;            // 自分の方向
    public Transform target;             // 追跡対象
    public Vector3 targetPosition;      // 対象の場所
    public ProjectileType type;         // 弾の種類

    private List<Collider> hasAlreadyHitList = new List<Collider>();

    public void Move()
    {
        switch (type)
        {
            case ProjectileType.Straight:
                // A straight shot advances 0.15 units along its facing per call, scaled by time
                // scale, so at a time scale of 2 it moves 0.3.
                position += self.forward*0.15f*Time.timeScale;
                break;
            case ProjectileType.Homing:
                if (target != null)
                {
                    float speed = 0.025f;
                    // Steers from the Transform's position, not the position field, towards the
                    // point last stored by UpdateTarget. It moves 0.025 units per call times the
                    // time scale.
                    Vector3 direction = Vector3.Normalize(targetPosition - self.position);
                    position += direction * speed * Time.timeScale;
                }
                break;
        }
    }

    public void RegisterAlreadyHit(Collider collider){
        if(!HasAlreadyHit(collider)){
            hasAlreadyHitList.Add(collider);
        }
    }
    public bool HasAlreadyHit(Collider collider){
        return hasAlreadyHitList.Contains(collider);
    }

    public void UpdateTarget(EnemiesVO enemiesVO){
        if (target == null && 0 < enemiesVO.existingEnemies.Count)
        {
            // A target is chosen only when none is held, as the existing enemy nearest to this
            // projectile's position field. Once set, the target is kept and only its position is
            // refreshed.
            target = enemiesVO.existingEnemies.OrderBy(e => Vector3.Distance(e.transform.position, position)).First().transform;
        }

        if (target != null)
        {
            targetPosition = target.position;
        }
    }
}
