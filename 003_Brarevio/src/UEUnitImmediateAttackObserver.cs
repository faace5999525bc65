/*
 * On every Attack notification, calls OnAttacked on each current target at once, passing the
 * attacker's VO, with no projectile or delay.
 */
using System;
using UniRx;

public static class UEUnitImmediateAttackObserver
{
    public static void Observe(UEUnitImmediateAttackView view, UEUnitVO vo)
    {
        vo.notifiedState.Where(s => s == UEUnitState.Attack)
            .Subscribe(s => vo.targetEnemies.ForEach(e => e.OnAttacked(vo)))
            .AddTo(view);
    }
}
