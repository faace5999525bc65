/*
 * Drives the level simulation from LateUpdate. The speed buttons change the time-scale mode. Each
 * mode change refreshes the label and flags the frame updater, so the new Time.timeScale is
 * applied on the next physics step. Every frame advances a counter. On physics frames, physics is
 * stepped manually, enemies and projectile targets are updated, and unit cooldowns tick during
 * Wave. During Wave, every frame also spawns due enemies, updates enemies, pushes the game state
 * to units and moves projectiles.
 */
using System;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

public class FrameUpdateUseCase : ILevelUseCase
{
    /// <summary>
    /// Set in Initialize. The update methods below rely on it being assigned before the first
    /// LateUpdate.
    /// </summary>
    private ILevelRepository repository;

    public void Initialize()
    {
        this.repository = this.GetLevelRepository();
        var levelView = this.GetView();
        var vo = this.repository.FrameUpdaterVO;
        var timeVO = this.repository.TimeScaleVO;

        // A click counts only if the left mouse button was released in that frame.
        levelView.speedUpButton.OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => timeVO.AddTimeScaleMode(1))
            .AddTo(levelView.speedUpButton.gameObject);

        levelView.speedDownButton.OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => timeVO.AddTimeScaleMode(-1))
            .AddTo(levelView.speedDownButton.gameObject);

        timeVO.timeScaleMode
            .Subscribe(_ =>
            {
                // Time.timeScale is not changed here. UpdatePhysicsFrame applies it when this flag
                // is set.
                vo.EnableWaitForTimeUpdate();
                levelView.timeScaleView.SetText("x" + timeVO.GetTimeScaleDisplay());
            })
            .AddTo(levelView.gameObject);

        // Removing an enemy from existingEnemies destroys its GameObject, which is how dead and
        // goal-reaching enemies are cleaned up.
        repository.EnemiesVO.existingEnemies
            .ObserveRemove()
            .Subscribe(e => GameObject.Destroy(e.Value.gameObject))
            .AddTo(levelView);

        Observable.EveryLateUpdate()
            .Subscribe(_ =>
            {
                vo.ProceedFrameCount();

                // This check gates both physics updates. UpdatePhysicsFrame checks again and
                // resets the count itself before the cooldown step runs.
                if (repository.FrameUpdaterVO.IsPhysicsUpdateFrame())
                {
                    UpdatePhysicsFrame();
                    UpdatePhysicsFrameWhenWave();

                    repository.FrameUpdaterVO.InitializeFrameCount();
                }

                UpdateEveryFrameWhenWave();
            })
            .AddTo(levelView.gameObject);
    }

    void UpdatePhysicsFrameWhenWave()
    {
        if (repository.GameStateVO.gameState.Value == GameState.Wave)
        {
            var units = repository.UEUnitVOs;
            for (var i = 0; i < units.Count; i++)
            {
                var u = units[i];
                // Cooldowns count physics steps, not rendered frames. ForceNotify makes each
                // increment reach subscribers.
                u.attackCooldownCount.SetValueAndForceNotify(u.attackCooldownCount.Value + 1);
            }
        }
    }

    void UpdatePhysicsFrame()
    {
        if (repository.FrameUpdaterVO.IsPhysicsUpdateFrame())
        {
            // Physics advances a fixed 0.03 s on each physics frame, independent of real frame
            // time.
            Physics.Simulate(0.03f);
            repository.FrameUpdaterVO.InitializeFrameCount();
            // This is where a pending time-scale change takes effect, after which the frame
            // updater records the new speed.
            if (repository.FrameUpdaterVO.isWaitingForTimeUpdate)
            {
                Time.timeScale = repository.TimeScaleVO.GetTimeScaleDisplay();
                repository.FrameUpdaterVO.UpdateTimeSpeed();
            }

            for (var i = 0; i < repository.EnemiesVO.existingEnemies.Count; i++)
            {
                repository.EnemiesVO.existingEnemies[i].UpdatePhysicsFrame();
            }

            for (var i = 0; i < repository.ProjectilesVO.GetReactiveCollection().Count; i++)
            {
                repository.ProjectilesVO.GetReactiveCollection()[i].UpdateTarget(repository.EnemiesVO);
            }
        }
    }

    void UpdateEveryFrameWhenWave()
    {
        if (repository.GameStateVO.gameState.Value == GameState.Wave)
        {
            // Integer division, so the spawner sees a quarter of the wave's frame count. For
            // example, frame 10 gives 2.
            UpdateEnemySpawner(repository.FrameUpdaterVO.GetFrameCountFromWaveState() / 4);
            for (var i = 0; i < this.repository.EnemiesVO.existingEnemies.Count; i++)
            {
                this.repository.EnemiesVO.existingEnemies[i].UpdateEveryFrame();
            }

            var units = this.repository.UEUnitVOs;
            for (var i = 0; i < units.Count; i++)
            {
                units[i].gameStateSubject.OnNext(this.repository.GameStateVO.gameState.Value);
            }

            for (var i = 0; i < this.repository.ProjectilesVO.GetReactiveCollection().Count; i++)
            {
                this.repository.ProjectilesVO.GetReactiveCollection()[i].Move();
            }
        }
    }

    void UpdateEnemySpawner(int frame)
    {
        EnemyPresenter enemyPresenter;
        // The list is created only when something spawns. Removal is deferred until after the
        // loop, because changing the collection during foreach would break the enumeration.
        var spawnedInformations = default(System.Collections.Generic.List<EnemyInformationVO>);

        foreach (var information in this.repository.EnemiesVO.currentEnemyInformations)
        {
            var checkpoints = repository.LevelDataVO.CheckpointVOs.GetCheckpoints().ToList();
            // The assignment doubles as the test: the branch runs only when Spawn returns a
            // presenter that evaluates true.
            if (enemyPresenter = information.Spawn(frame, checkpoints, repository.LevelDataVO.CheckpointVOs.GetStartPoint()))
            {
                repository.EnemiesVO.existingEnemies.Add(enemyPresenter);
                SubscribeWhenEnemyDead(enemyPresenter);

                if (spawnedInformations == null) spawnedInformations = new System.Collections.Generic.List<EnemyInformationVO>();
                spawnedInformations.Add(information);
            }
        }

        if (spawnedInformations != null)
        {
            spawnedInformations.ForEach(r => this.repository.EnemiesVO.currentEnemyInformations.Remove(r));
        }
    }

    void SubscribeWhenEnemyDead(EnemyPresenter enemy)
    {
        // Removing a dead enemy from the list also destroys it through the removal subscription in
        // Initialize.
        enemy.isDead
            .Where(b => b)
            .Subscribe(b => this.repository.EnemiesVO.existingEnemies.Remove(enemy))
            .AddTo(enemy.gameObject);

        enemy.hasReachedGoal
            .Where(b => b)
            .Subscribe(b =>
            {
                // The goal takes the enemy's extra damage before the enemy is removed and
                // destroyed.
                this.repository.LevelDataVO.GoalVO.GiveDamage(enemy.extraGoalDamage);
                this.repository.EnemiesVO.existingEnemies.Remove(enemy);
            })
            .AddTo(enemy.gameObject);
    }
}
