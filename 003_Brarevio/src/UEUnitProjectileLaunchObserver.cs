/*
 * On each Attack notification, describes one projectile aimed at the first target and adds it to
 * the view's projectile collection; this code instantiates nothing.
 */
using UniRx;
using UnityEngine;
using System.Linq;

public static class UEUnitProjectileLaunchObserver
{
    public static void Observe(UEUnitProjectileLaunchView view, UEUnitVO unitVO, ProjectilesVO projectilesVO)
    {
        unitVO.notifiedState.Where(s => s == UEUnitState.Attack)
            .Subscribe(_ =>
            {
                var projectileVO = new ProjectileVO();
                projectileVO.shooterUnitVO = unitVO;
                projectileVO.projectile = view.projectileView;
                projectileVO.type = view.projectileView.GetProjectileType();
                // This needs at least one target at Attack time; the target finder stores one
                // before it notifies Attack.
                projectileVO.target = unitVO.targetEnemies[0].transform;
                projectileVO.position = view.transform.position + Vector3.up * 0.75f;

                view.projectilesVO.GetReactiveCollection().Add(projectileVO);
            })
            .AddTo(view);
    }
}
