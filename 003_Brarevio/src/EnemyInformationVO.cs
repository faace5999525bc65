/*
 * Serializable description of one enemy: its type, spawn delay and health. Spawn instantiates the
 * enemy and a smoke effect once the frame count passes the delay, and hands modifiedHealth to the
 * new enemy. ModifyHP derives that value from initialHealth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EnemyInformationVO : ICloneable
{
    public EnemyType type;
    public int delay;
    public int initialHealth = 100;
    public int modifiedHealth = -1;

    public EnemyInformationVO(EnemyType type, int delay, int initialHealth, int modifiedHealth = -1)
    {
        this.type = type;
        this.delay = delay;
        this.initialHealth = initialHealth;
        this.modifiedHealth = modifiedHealth;
    }

    public EnemyInformationVO(EnemyInformationView view)
    {
        this.type = view.type;
        this.delay = view.delay;
        this.initialHealth = view.initialHealth;
        this.modifiedHealth = view.modifiedHealth;
    }

    public EnemyPresenter Spawn(int frame, List<Vector3> checkpoints, Vector3 startPosition)
    {
        // The comparison is strict: with delay 10 the enemy first spawns at frame 11. Earlier
        // frames return null, so callers must check the result.
        if (delay < frame)
        {
            var p = PrefabHolder.Instance.Instantiate(type, startPosition, Quaternion.identity);
            p.Initialize(modifiedHealth, checkpoints);
            var effect = PrefabHolder.Instance.Instantiate(ParticleSystemType.EnemySpawnSmoke, startPosition, Quaternion.identity);
            effect.Play();
            // The smoke object is destroyed after 3 seconds, independently of the enemy.
            UnityEngine.Object.Destroy(effect.gameObject, 3f);
            return p;
        }
        else
        {
            return null;
        }
    }

    public GameObject SpawnBody(Vector3 position)
    {
        return PrefabHolder.Instance.InstantiateEnemyBody(type, position, Quaternion.identity);
    }

    public void ModifyHP(float loops, float value, float rate)
    {
        // Example: initialHealth 2000, value 3000, rate 1.15 and loops 2 give 2000 + 3000*2*1.3225
        // = 9935; loops 0 keeps 2000.
        modifiedHealth = Mathf.RoundToInt(initialHealth + value * loops * Mathf.Pow(rate, loops));
    }

    public object Clone()
    {
        // Shallow copy; every field is a value type, so the clone is independent of the original.
        return MemberwiseClone();
    }
}
