/*
 * Keeps one goal view, made at wiring time, over the end of the checkpoint list: adds above index
 * 0 show it half a unit over the new checkpoint and spawn models from the goal's health, removals
 * above index 0 move it to the last checkpoint, and any removal leaving fewer than two checkpoints
 * hides it.
 */
using UniRx;
using UnityEngine;
using System.Linq;

namespace Brarevio.LevelEdit
{
    internal class OnCheckpointVOsChangedReplaceGoalViewsObserver
    {
        internal static void Observe(ReactiveCollection<CheckpointVO> checkpointVOs, GoalVO goalVO)
        {
            var observerGameObject = new GameObject("Observer");
            var goalView = new GameObject("GoalView").AddComponent<GoalView>();
            checkpointVOs.ObserveAdd()
                       .Where(a => 0 < a.Index)
                       .Subscribe(a => {
                        goalView.gameObject.SetActive(true);
                        goalView.transform.position = Vector3.up*0.5f + a.Value.position;
                        goalView.SpawnModels(goalVO.health.Value, true);
                       }).AddTo(observerGameObject);
            checkpointVOs.ObserveRemove()
                       .Where(a => 0 < a.Index)
                       .Subscribe(a => {
                        // A removal at index i above 0 means at least i+1 items were there, so at
                        // least one remains for Last(); removing index 1 of 2 leaves index 0.
                        goalView.transform.position = Vector3.up*0.5f + checkpointVOs.Last().position;
                       }).AddTo(observerGameObject);
            checkpointVOs.ObserveRemove()
                       .Where(a => checkpointVOs.Count < 2)
                       .Subscribe(a => {
                        goalView.gameObject.SetActive(false);
                       }).AddTo(observerGameObject);
        }
    }
}
