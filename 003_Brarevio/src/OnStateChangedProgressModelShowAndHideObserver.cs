/*
 * Shows the progress model only in the Progress and Start states, and replays a staggered entrance
 * each time it goes from hidden to shown. Its children appear one every 0.05 seconds, lowest
 * first, and each animates by kind: unit views spawn, terrain rises from below, and anything else
 * hops and spins. That entrance's timers live on an inner GameObject, which is destroyed before
 * the next entrance so its pending reveals are cancelled.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using System.Linq;
using DG.Tweening;
using Brarevio.UI;

internal class OnStateChangedProgressModelShowAndHideObserver
{
    internal static void Observe(ReactiveProperty<KFLevelSelectState> state, LevelSelectLevelModelsVO modelsVO)
    {
        var gameObject = new GameObject("Observer");

        // Starting hidden makes the first Progress or Start emission count as a hidden-to-shown
        // change, so the entrance plays then.
        modelsVO.progressModel.SetActive(false);

        // Captured by the closure; it holds the latest entrance's timers and stays null until the
        // first entrance.
        GameObject innerObserver = null;

        state.Subscribe(s =>
        {
            bool isNewShow = s == KFLevelSelectState.Progress || s == KFLevelSelectState.Start;
            // Read before SetActive so only a real transition replays the entrance; Progress to
            // Start while already shown does not.
            var prev = modelsVO.progressModel.activeSelf;
            modelsVO.progressModel.SetActive(isNewShow);
            if (isNewShow && !prev)
            {
                // DOKill(true) completes running tweens, which fires their OnComplete restores, so
                // children are back at rest before they are sorted by position.
                var children = new List<Transform>();
                foreach (Transform child in modelsVO.progressModel.transform)
                {
                    child.DOKill(true);
                    children.Add(child);
                }
                UnityEngine.Object.Destroy(innerObserver);
                innerObserver = new GameObject("Observer");
                var count = 0;
                // Sorts by y, then z, then x; for example, two children at y 0 appear before one
                // at y 1.
                children
                .OrderBy(t => t.position.y)
                .ThenBy(t => t.position.z)
                .ThenBy(t => t.position.x)
                .ToList()
                .ForEach(t =>
                {
                    t.gameObject.SetActive(false);
                    t.DOKill(true);
                    // The pre-increment makes delays 0.05 s, 0.10 s, and so on, so the tenth child
                    // appears at 0.5 s.
                    Observable.Timer(TimeSpan.FromSeconds(++count * 0.05f))
                        .Subscribe(_ =>
                        {
                            t.DOKill(true);
                            t.gameObject.SetActive(true);
                            // The first matching kind wins, and each return skips the remaining
                            // cases.
                            var unitBaseView = t.GetComponent<UnitBaseView>();
                            if (unitBaseView != null)
                            {
                                unitBaseView.AnimateSpawnRandomly();
                                return;
                            }
                            var terrain = t.GetComponent<EditableTerrainView>();
                            if (terrain != null)
                            {
                                var initialPosition = terrain.transform.position;
                                // Drops 2 units and tweens back over 1 s with OutBack overshoot;
                                // OnComplete snaps exactly to the saved position.
                                terrain.transform.position += Vector3.down * 2.0f;
                                terrain.transform.DOMoveY(initialPosition.y, 1.0f).SetEase(Ease.OutBack).OnComplete( () =>
                                {
                                    terrain.transform.position = initialPosition;
                                });
                                return;
                            }
                            // Other children rise 1 unit in 0.5 s and fall back through a two-loop
                            // yoyo, 1 s in total, while spinning 1080 degrees, three turns, about
                            // local Y; saved values are restored on completion.
                            var enemyPosition = t.transform.position;
                            var enemyAngles = t.transform.localEulerAngles;
                            t
                            .DOMoveY(enemyPosition.y + 1.0f, 0.5f)
                            .SetEase(Ease.OutQuad)
                            .SetLoops(2, LoopType.Yoyo)
                            .OnComplete( () =>
                            {
                                t.transform.position = enemyPosition;
                            });
                            t.DORotate(Vector3.up * 1080.0f, 1.0f, RotateMode.LocalAxisAdd).SetEase(Ease.OutQuad).OnComplete( () =>
                            {
                                t.transform.localEulerAngles = enemyAngles;
                            });
                        })
                        .AddTo(innerObserver);
                });
            }
        })
        .AddTo(gameObject);
    }
}
