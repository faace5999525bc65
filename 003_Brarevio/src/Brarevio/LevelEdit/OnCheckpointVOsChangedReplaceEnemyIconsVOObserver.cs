/*
 * Sends a respawn signal to the enemy icons when the checkpoint list changes at its head: an add
 * at index 0 sends true and a removal at index 0 sends false.
 */
using UniRx;
using UnityEngine.SceneManagement;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    /// <summary>
    /// Checkpointの数が変わるときにスポーンイベントを送る
    /// Addで一つ目が来たら呼ぶ
    /// Removeで全部の要素がなくなったら呼ぶ
    /// </summary>
    internal class OnCheckpointVOsChangedReplaceEnemyIconsVOObserver
    {
        internal static void Observe(ReactiveCollection<CheckpointVO> checkpoints, EnemyIconsVO enemyIconsVO)
        {
            var observerGameObject = new GameObject("Observer");
            checkpoints.ObserveAdd()
                       .Where(a => a.Index == 0)
                       .Subscribe(vo => enemyIconsVO.spawnSubject.OnNext(true)).AddTo(observerGameObject);
            // This fires on every removal at index 0, whether or not other checkpoints remain.
            checkpoints.ObserveRemove()
                       .Where(r => r.Index == 0)
                       .Subscribe(vo => enemyIconsVO.spawnSubject.OnNext(false)).AddTo(observerGameObject);
        }
    }
}
