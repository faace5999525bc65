/*
 * Keeps checkpoint scene objects in step with the checkpoint data collection. Each added item gets
 * a new prefab instance, placed at its position and recorded in the map. Each removed item has its
 * instance destroyed and its map entry removed.
 */
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnCheckpointVOAddedInstantiateAndAddCheckpointViewObserver
    {
        internal static void Observe(ReactiveCollection<CheckpointVO> checkpointVOs, ReactiveDictionary<CheckpointVO, GameObject> checkpoints)
        {
            // Both subscriptions are tied to this new object, so they end when it is destroyed.
            var observer = new GameObject("Observer");

            checkpointVOs
                .ObserveAdd()
                .Subscribe(vo =>
                {
                    var gameObject = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(LevelObjectType.ZundaMochiStable, Vector3.zero, Quaternion.identity);
                    gameObject.transform.position = vo.Value.position;
                    checkpoints.Add(vo.Value, gameObject.gameObject);
                })
                .AddTo(observer);

            checkpointVOs
                .ObserveRemove()
                .Subscribe(vo =>
                {
                    // The removed item must already be in the map, since it is looked up by key
                    // before being removed.
                    Object.Destroy(checkpoints[vo.Value]);
                    checkpoints.Remove(vo.Value);
                })
                .AddTo(observer);
        }
    }
}
