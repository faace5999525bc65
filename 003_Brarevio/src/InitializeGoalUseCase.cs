/*
 * Places the goal view half a unit above the last checkpoint, creating one if the scene has none.
 * It spawns models for the initial health, then keeps the models in step with health.
 */
using DG.Tweening;
using UniRx;
using UnityEngine;

public class InitializeGoalUseCase : ILevelUseCase
{
    public void Initialize(
        GoalVO goalVO,
        Vector3 lastCheckpoint)
    {
        var goalView = GameObject.FindObjectOfType<GoalView>();

        if (goalView == null)
        {
            goalView = new GameObject("GoalView").AddComponent<GoalView>();
        }

        goalView.transform.position = lastCheckpoint + Vector3.up * 0.5f;
        goalView.SpawnModels(goalVO.initialHealth, false);

        goalVO.health.Subscribe(h =>
        {
            goalView.UpdateModels(h);

            // Camera, particle and sound feedback play only when health drops. A rise in health,
            // such as a restore, only updates the models.
            if (goalVO.GetHealth() < goalVO.GetLastHealth())
            {
                goalView.TweenCamera();
                goalView.PlayDamagedParticle();
                SoundManager.Instance.Play(SE.Damage);
            }
        })
        .AddTo(goalView);
    }
}
