/*
 * Keeps a column of enemy preview icons stacked above the start checkpoint. Removing an enemy
 * information from the current list removes its icon. Each icon removal destroys the icon and
 * tweens the remaining icons into consecutive slots. A true on spawnSubject rebuilds the icons
 * from the current original wave, ordered by delay, and a false clears them.
 */
using DG.Tweening;
using System;
using System.Linq;
using UniRx;
using UnityEngine;

public static class OnCurrentEnemyRemovedUpdateEnemyIconsObserver
{
    public static void Observe(EnemiesVO enemiesVO, EnemyIconsVO enemyIconsVO)
    {
        enemiesVO.currentEnemyInformations
            .ObserveRemove()
            .Subscribe(r =>
            {
                // The matches are copied with ToList before removal so the dictionary is not
                // changed while it is being enumerated.
                enemyIconsVO.icons
                    .Where(kvp => kvp.Key == r.Value)
                    .ToList()
                    .ForEach(kvp =>
                    {
                        enemyIconsVO.icons.Remove(kvp.Key);
                    });
            })
            .AddTo(Brarevio.Framework.CurrentSceneObserver.Observer);
    }
}

public class EnemyIconsObserver
{
    public void Observe(LevelDataVO levelDataVO, EnemyIconsVO enemyIconsVO)
    {
        // This GameObject owns the subscriptions below, so they live as long as it does.
        GameObject observer = new GameObject("Observer");

        enemyIconsVO.icons
            .ObserveRemove()
            .Subscribe(o =>
            {
                GameObject.Destroy(o.Value);
                // Ordering by height keeps the existing vertical order while closing gaps. For
                // example, if the icon in slot 2 of 3 is removed, the icon in slot 3 moves to slot
                // 2.
                var remains = enemyIconsVO.icons
                    .Values
                    .OrderBy(g => g.transform.position.y)
                    .ToList();

                for (var index = 0; index < remains.Count; index++)
                {
                    var icon = remains[index];
                    if (icon != null)
                    {
                        var targetPosition = GetPosition(levelDataVO.CheckpointVOs.GetStartPoint(), index);
                        icon.transform.DOMove(targetPosition, 0.5f)
                        .SetEase(Ease.OutQuad)
                        .OnComplete(() => icon.transform.position = targetPosition);
                    }
                }
            })
            .AddTo(observer);

        // Shared across spawn emissions and used only to name the clones.
        var count = 0;
        enemyIconsVO.spawnSubject
            .Where(b => b)
            .Subscribe(_ =>
            {
                count++;
                // Keys are copied first so removal is possible inside the loop. Each Remove also
                // fires the ObserveRemove handler above.
                enemyIconsVO.icons
                    .Keys
                    .ToList()
                    .ForEach(key =>
                    {
                        GameObject.Destroy(enemyIconsVO.icons[key]);
                        enemyIconsVO.icons.Remove(key);
                    });
                // One icon is made per enemy information in the current original wave. The
                // dictionary is keyed by information, so a repeated instance keeps only its last
                // clone.
                levelDataVO.OriginalWaves[levelDataVO.GetCurrentOriginalWaveNumber()].EnemyInformationVOs
                    .ForEach(i =>
                    {
                        var clone = i.SpawnBody(Vector3.zero);
                        clone.name = count + "Body";
                        enemyIconsVO.icons[i] = clone;
                    });

                // The earliest enemy by delay takes slot 0, which is the lowest position, one unit
                // above the start point.
                var icons = enemyIconsVO.icons
                    .ToList()
                    .OrderBy(kvp => kvp.Key.delay)
                    .Select(kvp => kvp.Value)
                    .ToList();

                for (var index = 0; index < icons.Count; index++)
                {
                    var icon = icons[index];
                    var pos = GetPosition(levelDataVO.CheckpointVOs.GetStartPoint(), index);
                    icon.transform.position = pos;
                    if (!enemyIconsVO.isStopRotate)
                    {
                        // Drops the icon from 3 units above down to its slot over one second,
                        // after a one-second delay.
                        icon.transform.DOLocalMoveY(3, 1)
                        .SetDelay(1)
                        .From(true)
                        .SetRelative(true)
                        .SetEase(Ease.OutQuad)
                        .OnComplete(() => icon.transform.position = pos);
                        MyTweener.Tween(icon.transform, TweenType.RotateEndless);
                    }
                }
            })
            .AddTo(observer);

        enemyIconsVO.spawnSubject
            .Where(b => !b)
            .Subscribe(_ =>
            {
                enemyIconsVO.icons
                    .Keys
                    .ToList()
                    .ForEach(key =>
                    {
                        GameObject.Destroy(enemyIconsVO.icons[key]);
                        enemyIconsVO.icons.Remove(key);
                    });
            })
            .AddTo(observer);
    }

    /// <summary>
    /// Index 0 gives basePosition plus one unit up, and index 2 gives plus three units up.
    /// </summary>
    Vector3 GetPosition(Vector3 basePosition, int index)
    {
        return basePosition + Vector3.up * (index + 1);
    }
}
