/*
 * Accumulates frame time on each call and hands back a new enemy view once the timer fires,
 * otherwise null.
 */
using UnityEngine;

public class DummyEnemySpawnUseCase
{
    private float timeElapsed = 0f;
    private int spawnInterval = 10;
    private bool isFirstTime = true;
    private float firstWait = 3f;

    public DummyEnemyView Spawn()
    {
        timeElapsed += Time.deltaTime;
        // The first spawn comes after 3 seconds; each later one comes after 10 seconds, because
        // the timer resets on every spawn.
        if (spawnInterval < timeElapsed || (isFirstTime && firstWait < timeElapsed))
        {
            isFirstTime = false;
            timeElapsed = 0f;
            return SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<DummyEnemyView>(MyPrefabType.DummyEnemy);
        }
        return null;
    }
}
