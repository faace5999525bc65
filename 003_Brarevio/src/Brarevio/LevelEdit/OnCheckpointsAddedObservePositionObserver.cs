/*
 * Once a checkpoint enters the map, its position is copied onto its scene object whenever it
 * changes, so moving the data moves the object.
 */
using UnityEngine;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnCheckpointsAddedObservePositionObserver
    {
        internal static void Observe(ReactiveDictionary<CheckpointVO, GameObject> checkpoints)
        {
            var observer = new GameObject("Observer");

            checkpoints
                .ObserveAdd()
                .Subscribe(kvp =>
                {
                    var vo = kvp.Key;
                    var view = kvp.Value;

                    // The value is checked every frame, and the watch ends when that view object
                    // is destroyed.
                    vo.ObserveEveryValueChanged(v => v.position).Subscribe(p =>
                    {
                        view.transform.position = p;
                    }).AddTo(view);
                })
                .AddTo(observer);
        }
    }
}
