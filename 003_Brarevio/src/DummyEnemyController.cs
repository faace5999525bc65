/*
 * Spawns test enemies while the wave state is Unit and drives each one every frame along the
 * level's checkpoints. For each spawned view it builds a DummyEnemyVO, feeds that VO's ground and
 * climb flags from the view's collider managers, and recomputes the move state whenever either
 * flag changes. It advances checkpoints and then moves the enemy. Leaving the Unit state marks
 * every live enemy as removed, which destroys its view.
 */
using UnityEngine;
using UniRx;

public class DummyEnemyController : MonoBehaviour
{
    private DummyEnemySpawnUseCase dummyEnemySpawnUseCase = new DummyEnemySpawnUseCase();
    private DummyEnemyMoveUseCase dummyEnemyMoveUseCase = new DummyEnemyMoveUseCase();
    private DummyEnemyUpdateCheckpointUseCase dummyEnemyUpdateCheckpointUseCase = new DummyEnemyUpdateCheckpointUseCase();
    private DummyEnemyUpdateMoveStateUseCase dummyEnemyUpdateMoveStateUseCase = new DummyEnemyUpdateMoveStateUseCase();

    public void Initialize(GameStateVO waveStateVO, LevelDataVO levelDataVO)
    {
        // This runs every frame, but Spawn returns a view only when its timer fires, so most
        // frames do nothing.
        Observable.EveryUpdate()
            .Where(_ => waveStateVO.gameState.Value == GameState.Unit)
            .Subscribe(x =>
            {
                var view = dummyEnemySpawnUseCase.Spawn();
                if (view != null)
                {
                    var vo = new DummyEnemyVO();
                    vo.checkpoints = levelDataVO.CheckpointVOs.GetCheckpoints();
                    // ReactiveProperty emits its current value on subscribe, so UpdateMoveState
                    // runs immediately and then again on every change to either flag.
                    vo.isGroundReactiveProperty.Subscribe(_ =>
                    {
                        dummyEnemyUpdateMoveStateUseCase.UpdateMoveState(vo);
                    });
                    vo.isClimbReactiveProperty.Subscribe(_ =>
                    {
                        dummyEnemyUpdateMoveStateUseCase.UpdateMoveState(vo);
                    });
                    // Forcing the update resets the index to the first checkpoint and sets an
                    // initial heading and arrival test.
                    dummyEnemyUpdateCheckpointUseCase.UpdateCheckpointOrDestroy(vo, view, true);
                    vo.isRemoved
                        .Where(v => v)
                        .Subscribe(_ =>
                        {
                            // AddTo(view) disposes these subscriptions when the view is destroyed,
                            // so a removed enemy stops reacting.
                            UnityEngine.Object.Destroy(view.gameObject);
                        }).AddTo(view);
                    waveStateVO.gameState
                        .Where(state => state != GameState.Unit)
                        .Subscribe(_ =>
                        {
                            vo.isRemoved.Value = true;
                        }).AddTo(view);

                    view.transform.position = levelDataVO.CheckpointVOs.GetStartPoint();
                    // The collider managers raise this callback on changes, and the flag becomes
                    // true while at least one collider is present.
                    view.groundColliderManager.collidersEvent = () =>
                    {
                        vo.isGroundReactiveProperty.Value = 0 < view.groundColliderManager.Colliders.Count;
                    };
                    view.climbColliderManager.collidersEvent = () =>
                    {
                        vo.isClimbReactiveProperty.Value = 0 < view.climbColliderManager.Colliders.Count;
                    };

                    // The checkpoint runs before Move so that the move uses the direction already
                    // updated for this frame.
                    Observable.EveryUpdate()
                        .Subscribe(_ =>
                        {
                            dummyEnemyUpdateCheckpointUseCase.UpdateCheckpointOrDestroy(vo, view, false);
                            dummyEnemyMoveUseCase.Move(vo, view);
                        }).AddTo(view);
                }
            })
            .AddTo(this.gameObject);
    }
}
