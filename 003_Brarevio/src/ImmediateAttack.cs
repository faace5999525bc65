/*
 * Resolves an attack for one unit: Execute narrows the enemy list it is given by searchType, then
 * either queues a projectile aimed at the first remaining enemy or spawns unit-side and enemy-side
 * particles for every remaining enemy. The projectile path does no spawning here; it pushes a
 * ProjectileVO onto the level repository's ProjectilesVO stack. The attack sound plays once per
 * successful call, whichever path ran, and the boolean result tells the caller whether anything
 * was attacked.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Picks targets by searchType, launches the projectile at the first target or else plays the
/// unit and enemy particles, plays the attack sound, and reports whether any target was found.
/// </summary>
public class ImmediateAttack : AbstractAttackBehaviour, ILevelView, IView
{
    [SerializeField]
    private Unit unit = default;
    [SerializeField]
    private EnemySearchType searchType = default;
    [SerializeField]
    private AttackInformation attackInformation = default;
    [SerializeField]
    private ProjectilePresenter projectile = default;
    [SerializeField]
    private ParticleSystem enemyParticle = default;
    [SerializeField]
    private ParticleSystem unitParticle = default;
    [SerializeField]
    private SE attackSound = default;
    [SerializeField]
    private bool isGlobalUnitParticleDirection = default;

    public override bool Execute(List<EnemyPresenter> enemies)
    {
        // A searchType with no case here leaves the list untouched, so the particle path then hits
        // every enemy passed in.
        switch (searchType)
        {
            case EnemySearchType.Nearest:
                // OrderBy is a stable sort, so when two enemies are equally close the one earlier
                // in the input list wins.
                enemies = enemies.OrderBy(e => Vector3.Distance(e.transform.position, transform.position)).Take(1).ToList();
                break;
            case EnemySearchType.SingleGrounding:
                // Only grounded enemies qualify; if none is grounded the list becomes empty and
                // Execute returns false even when flying enemies are in range.
                enemies = enemies.Where(e => e.GetMoveState() == MoveState.Grounding).OrderBy(e => Vector3.Distance(e.transform.position, transform.position)).Take(1).ToList();
                break;
            case EnemySearchType.NearestFlyingOrNearest:
                // Sorted by distance before filtering, so each Take(1) below yields the nearest
                // flying enemy, or else the nearest enemy.
                List<EnemyPresenter> enemiesAll = enemies.OrderBy(e => Vector3.Distance(e.transform.position, transform.position)).ToList();
                List<EnemyPresenter> enemiesFlying = enemiesAll.Where(e => e.GetMoveState() == MoveState.Flying).Take(1).ToList();
                if( enemiesFlying.Count == 0)
                {
                    // With no flying enemy only the nearest enemy of the sorted list is kept.
                    enemies = enemiesAll.Take(1).ToList();
                }
                else
                {
                    enemies = enemiesFlying;
                }
                break;
        }

        // An empty list (nothing passed in or nothing matched) skips both the effects and the
        // sound.
        if (0 < enemies.Count)
        {
            if (projectile!= null)
            {
                // Only enemies[0] is targeted on this path, so for a searchType with no case here
                // the other enemies get no effect.
                ProjectileVO vo = new ProjectileVO();
                vo.projectile = projectile;
                vo.type = projectile.GetProjectileType();
                vo.target = enemies[0].transform;
                // The projectile starts 0.75 units above this object's origin.
                vo.position = transform.position + Vector3.up * 0.75f;
                // The projectile's hits deal this unit type's attack.
                vo.shooterUnitVO = new UEUnitVO(unit.unitType);
                SingletonMonoBehaviour<RepositoryHolder>.Instance.LevelRepository.ProjectilesVO.Push(vo);
            }
            else
            {
                // Runs once per remaining enemy, so with several targets one unit particle is
                // spawned for each.
                enemies.ForEach(e =>
                {
                    if (unitParticle != null)
                    {
                        var particle = Instantiate(unitParticle, unit.baseView.transform.position, unit.baseView.transform.rotation);
                        // When the direction is not global, each copy is turned to face its own
                        // target enemy.
                        if(!isGlobalUnitParticleDirection)
                        {
                            particle.transform.LookAt(e.transform);
                        }
                        particle.Play();
                        // The unit particle is removed after a fixed 3 seconds, whatever its own
                        // duration.
                        Destroy(particle.gameObject, 3.0f);
                    }
                    if (enemyParticle != null)
                    {
                        var particle = Instantiate(enemyParticle, e.transform.position, e.transform.rotation);
                        particle.Play();
                        // Parented to the enemy so it follows it and is destroyed along with it.
                        particle.transform.SetParent(e.transform);
                        var main = particle.main;
                        // Lifetime is the system's duration plus its constant start lifetime, e.g.
                        // 1.0 s + 0.5 s = 1.5 s, so the last emitted particles can fade out.
                        Destroy(particle.gameObject, main.duration + main.startLifetime.constant);
                    }
                });
            }
            // Played once per Execute, not once per enemy.
            SingletonMonoBehaviour<SoundManager>.Instance.Play(attackSound, 0.0f);
            return true;
        }

        return false;
    }
}
