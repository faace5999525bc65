/*
 * Drives a unit's attacks on a cooldown counted in physics frames. Each UpdatePhysicsFrame
 * refreshes the nearest target. Once the counter reaches wait, it hands the enemies in range to
 * the attack behaviour. If that attack succeeds, the counter resets to zero.
 */
using System.Runtime.ExceptionServices;
using UnityEngine;

public class AttackManager : MonoBehaviour
{
    [SerializeField] private AbstractAttackBehaviour attackBehaviour;
    [SerializeField] private EnemyFinder finder;
    [SerializeField] private Unit unit;
    [SerializeField] private int wait;

    /// <summary>
    /// Starting at 10000 lets the first attack fire at once for any wait up to that value.
    /// </summary>
    private int frameCount = 10000;

    public void Initialize()
    {
        frameCount = 10000;
    }

    public void UpdatePhysicsFrame()
    {
        frameCount++;
        finder.UpdateNearestTarget();
        if (wait <= frameCount)
        {
            var enemies = finder.GetEnemiesInRange();
            if (0 < enemies.Count)
            {
                if (attackBehaviour.Execute(enemies))
                {
                    frameCount = 0;
                    PlayAnimation();
                    PlayVoice();
                }
            }
        }
    }

    public void LookAtNearestEnemy()
    {
        if (finder.nearestEnemyTransform == null)
        {
            return;
        }
        unit.baseView.LookAtByBody(finder.nearestEnemyTransform.position);
    }

    private void PlayAnimation()
    {
    }

    private void PlayVoice()
    {
    }
}
