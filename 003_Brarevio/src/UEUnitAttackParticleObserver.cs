/*
 * On each Attack notification, plays hit effects for every current target: an optional effect at
 * the attacking unit and an optional effect on the enemy. Each spawned instance plays all its
 * particle systems and destroys itself on a timer, so nothing has to be cleaned up later.
 */
using System;
using System.Linq;
using UniRx;

public static class UEUnitAttackParticleObserver
{
    public static void Observe(UEUnitAttackParticleView view, UEUnitVO vo)
    {
        vo.notifiedState.Where(s => s == UEUnitState.Attack)
            .Subscribe(s => vo.targetEnemies.ForEach(e =>
            {
                if (view.attackUnitParticle != null)
                {
                    // The effect spawns 0.75 above the unit base with the base's rotation, then
                    // turns toward the enemy unless the view asks for one shared direction.
                    var attackUnitParticleInstance = UnityEngine.Object.Instantiate(view.attackUnitParticle, view.unitBase.transform.position + UnityEngine.Vector3.up * 0.75f, view.unitBase.transform.rotation);
                    if (!view.isGlobalUnitParticleDirection) attackUnitParticleInstance.transform.LookAt(e.transform);
                    attackUnitParticleInstance.GetComponentsInChildren<UnityEngine.ParticleSystem>().ToList().ForEach(p => p.Play());
                    UnityEngine.Object.Destroy(attackUnitParticleInstance.gameObject, 3f);
                }
                if (view.attackEnemyParticle != null)
                {
                    var attackEnemyParticleInstance = UnityEngine.Object.Instantiate(view.attackEnemyParticle, e.transform.position, e.transform.rotation);
                    attackEnemyParticleInstance.GetComponentsInChildren<UnityEngine.ParticleSystem>().ToList().ForEach(p => p.Play());
                    // Parenting makes the effect follow a moving target.
                    attackEnemyParticleInstance.transform.SetParent(e.transform);
                    var main = attackEnemyParticleInstance.main;
                    // The lifetime is the duration plus the constant start lifetime, so emitted
                    // particles can finish; for example, 1 s + 0.5 s destroys the effect after 1.5
                    // s.
                    UnityEngine.Object.Destroy(attackEnemyParticleInstance.gameObject, main.duration + main.startLifetime.constant);
                }
            }))
            .AddTo(view);
    }
}
