using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
/// Gives each queued projectile its object: it is launched at its position towards its target,
/// follows the position that ProjectileVO.Move computes, damages each enemy it touches once, and is
/// destroyed when it leaves the list. Only Stay projectiles outlive their first hit.
/// </summary>
public class ProjectilesVOUseCase : ILevelUseCase
{
    public void Initialize()
    {
        var projectilesVO = this.GetLevelRepository().ProjectilesVO;
        var view = this.GetView();
        projectilesVO.GetReactiveCollection()
            .ObserveAdd()
            .Subscribe(e => Launch(e.Value, projectilesVO))
            .AddTo(view);
        projectilesVO.GetReactiveCollection()
            .ObserveRemove()
            .Where(e => e.Value.self != null)
            .Subscribe(e => Object.Destroy(e.Value.self.gameObject))
            .AddTo(view);
    }

    private static void Launch(ProjectileVO vo, ProjectilesVO projectilesVO)
    {
        var presenter = Object.Instantiate(vo.projectile, vo.position, Quaternion.identity);
        presenter.gameObject.SetActive(true);
        vo.self = presenter.transform;
        if (vo.target != null)
        {
            vo.targetPosition = vo.target.position;
            presenter.transform.LookAt(vo.targetPosition);
        }
        presenter.view.PlayLaunchAnimation();

        Observable.EveryUpdate()
            .Subscribe(_ => presenter.transform.position = vo.position)
            .AddTo(presenter);

        var colliderManager = presenter.view.colliderManager;
        colliderManager.collidersEvent = () =>
        {
            var hits = colliderManager.Colliders
                .Where(c => c != null && !vo.HasAlreadyHit(c))
                .Select(c => (collider: c, enemy: c.transform.root.GetComponent<EnemyPresenter>()))
                .Where(h => h.enemy != null)
                .ToList();
            if (hits.Count == 0) return;
            hits.ForEach(h =>
            {
                vo.RegisterAlreadyHit(h.collider);
                h.enemy.OnAttacked(vo.shooterUnitVO);
            });
            presenter.view.PlayHitAnimation();
            if (vo.type != ProjectileType.Stay)
            {
                projectilesVO.Deregister(vo);
            }
        };
    }
}
