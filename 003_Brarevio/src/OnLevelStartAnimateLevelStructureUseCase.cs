/*
 * Plays a level-start intro on every transform tagged AnimationStructure under the terrain views.
 * Each one drops in from above while spinning, and they start in order from lowest to highest.
 * Start times are staggered by rank, so the whole cascade begins within about one second after a
 * half-second lead.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class OnLevelStartAnimateLevelStructureUseCase
{
    private static float delay = 0.5f;
    private static float totalWait = 1f;
    private static float duration = 0.5f;
    private static float distance = 7.5f;
    private static Vector3 rotation = new Vector3(0, 360, 0);

    public static void Execute(TerrainViewsVO terrainViewsVO)
    {
        List<Transform> animationStructures = new List<Transform>();
        terrainViewsVO.GetReactiveCollection().ToList().ForEach(v =>
        {
            v.GetComponentsInChildren<Transform>()
                .Where(t => t.tag == "AnimationStructure")
                .ToList()
                .ForEach(t =>
                {
                    animationStructures.Add(t);
                });
        });

        // Sorting by world height sets the stagger order. Structures at the same height keep their
        // collection order, because OrderBy is stable.
        animationStructures = animationStructures.OrderBy(t => t.position.y).ToList();
        
        Enumerable.Range(0, animationStructures.Count).ToList()
            .ForEach(i =>
            {
                // The fraction i/count lies in [0,1). With 4 structures, the third (i=2) gets 0.5,
                // so its tweens start at 0.5 + 1 * 0.5 = 1.0 s.
                TweenLevelTileStarting(animationStructures[i], (float)i/animationStructures.Count);
            });
    }

    private static void TweenLevelTileStarting(Transform tf, float number)
    {
        // Completing any running tweens first means a replay starts from settled positions, not
        // mid-flight ones.
        tf.DOKill(true);

        Quaternion initialQuaternion = tf.localRotation;

        // From with a relative offset starts the tile 7.5 units above its current height and moves
        // it down to where it was.
        tf.DOMoveY(distance, duration)
          .From()
          .SetRelative(true)
          .SetDelay(delay + totalWait * number);

        // Two incremental half-duration loops spin the tile about Y while it falls. The saved
        // local rotation is put back on completion, so the tile ends exactly as it began.
        tf.DORotate(rotation, duration/2f)
          .SetRelative(true)
          .SetLoops(2, LoopType.Incremental)
          .SetDelay(delay + totalWait * number)
          .OnComplete(() => tf.localRotation = initialQuaternion);
    }
}
