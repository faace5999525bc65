using UniRx;
using UnityEngine;
using System.Linq;

public static class UEUnitProjectileLaunchObserver
{
    public static void Observe(UEUnitProjectileLaunchView view, UEUnitVO unitVO, ProjectilesVO projectilesVO)
    {
        // Queues one projectile per attack, aimed only at the first target.
        unitVO.notifiedState.Where(s => s == UEUnitState.Attack)
            .Subscribe(_ =>
            {
                var tmpVO = new ProjectileVO();
                tmpVO.shooterUnitVO = unitVO;
                tmpVO.projectile = view.projectileView;
                tmpVO.type = view.projectileView.GetProjectileType();
                // Throws if the attack state fires while there are no targets.
                tmpVO.target = unitVO.targetEnemies[0].transform;
                // Starts 0.75 units above the launcher, the same height as the attack particle.
                tmpVO.position = view.transform.position + Vector3.up * 0.75f;

                view.projectilesVO.GetReactiveCollection().Add(tmpVO);
            })
            .AddTo(view);
    }
}
