/*
 * Runs the level's loop between the Unit, Wave, Clear and Fail states as undoable commands.
 * Initialize clears leftover enemies and projectiles. It then routes three triggers into
 * NextCommand: the wave start button, the goal dying, and the last enemy disappearing during a
 * wave. NextCommand picks a transition and registers a WaveCommand whose redo and undo closures
 * move the state, wave number, goal health, enemies and projectiles together. All subscriptions
 * but the next-frame icon push are disposed with the level view.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine;
using Brarevio.Framework;

public class OnGameStateChangedObserver : ILevelUseCase
{
    private LevelView levelView;
    private ILevelRepository repository;

    public void Initialize(LevelDataVO levelDataVO)
    {
        levelView = this.GetView();
        repository = this.GetLevelRepository();

        // The enemies and projectiles left from an earlier run are reset before any trigger is
        // wired, so the removals this causes reach no subscriber here.
        RefreshEnemies();
        repository.ProjectilesVO.DeregisterAll();
        SetButtonColors();
        
        // ゲーム開始
        levelView.waveStartButton.OnPointerClickAsObservable()
            .Where(_ => Input.GetMouseButtonUp(0))
            .Subscribe(_ => 
            {
                // A click counts only in Unit state. In any other state it plays the cancel sound
                // and changes nothing.
                if (repository.GameStateVO.gameState.Value != GameState.Unit)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel);
                    return;
                }
                NextCommand();
            })
            .AddTo(levelView);

        // ゴール破壊
        repository.LevelDataVO.GoalVO.isDead
            .Where(b => b)
            .Subscribe(d => 
            {
                // Goal death is handled in any state. NextCommand checks isDead first, so this
                // registers the Fail transition.
                NextCommand();
            })
            .AddTo(levelView);

        // 敵を全滅させる
        repository.EnemiesVO.existingEnemies.ObserveRemove() // Waveでない状態でもすべての敵を倒すとWaveを終了するなどといった不具合を解消
            .Where(e => repository.GameStateVO.gameState.Value == GameState.Wave)
            .Where(e => repository.EnemiesVO.existingEnemies.Count == 0)
            .Where(e => repository.EnemiesVO.currentEnemyInformations.Count == 0)
            .Subscribe(_ => 
            {
                // Reached only when a removal during a wave leaves both the live list and the
                // pending spawn list empty. While enemies are still pending, killing the current
                // ones does not end the wave.
                NextCommand();
            })
            .AddTo(levelView);

        // Unit中はWave情報(アイコン情報)の表示。なめらかに表示させるためにNextFirmを挟む.
        repository.GameStateVO.gameState
            .Where(s => s == GameState.Unit)
            .Subscribe(_ => 
            {
                Observable.NextFrame()
                    .Subscribe(_2 => 
                    {
                        repository.EnemyIconsVO.spawnSubject.OnNext(true);
                    })
                    .AddTo(CurrentSceneObserver.Observer);          
            })
            .AddTo(levelView);
        
        repository.MousePointerVO.canPlaceUnit // ユニット置けるかどうかをカーソルの色に適用
            .Where(s => repository.GameStateVO.gameState.Value == GameState.Unit)
            .Subscribe(_ => 
            {
                repository.UnitCursorVO.isActive.Value = repository.MousePointerVO.canPlaceUnit.Value;
            })
            .AddTo(levelView);
    }

    private void RefreshEnemies()
    {
        {   // existingEnemiesはここでObserveRemoveするので、foreachで回せない
            // The count is read once because each RemoveAt(0) shrinks the list. With three
            // enemies, index 0 is removed three times, and each removal raises its own remove
            // event.
            int c = repository.EnemiesVO.existingEnemies.Count;
            for (int i = 0; i < c; i++)
            {
                repository.EnemiesVO.existingEnemies.RemoveAt(0);
            }
        }
        {
            int c = repository.EnemiesVO.currentEnemyInformations.Count;
            for (int i = 0; i < c; i++)
            {
                repository.EnemiesVO.currentEnemyInformations.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// The checks run in priority order: a dead goal means Fail in any state, and Unit goes to
    /// Wave. A wave on the last original wave goes to Clear, and any other wave end returns to
    /// Unit.
    /// </summary>
    private void NextCommand()
    {
        if (repository.LevelDataVO.GoalVO.isDead.Value)
        {
            repository.CommandStackVO.Register(CreateWaveCommandWaveToFail());
            return;
        }
        if (repository.GameStateVO.gameState.Value == GameState.Unit)
        {
            repository.CommandStackVO.Register(CreateWaveCommandUnitToWave());
            return;
        }
        // With five original waves the last index is 4, so Clear is chosen only when the current
        // original wave number is 4.
        if (repository.LevelDataVO.OriginalWaves.Count - 1 == repository.LevelDataVO.GetCurrentOriginalWaveNumber())
        {
            repository.CommandStackVO.Register(CreateWaveCommandWaveToClear());
            return;
        }
        repository.CommandStackVO.Register(CreateWaveCommandWaveToUnit());
    }

    private WaveCommand CreateWaveCommandUnitToWave()
    {
        // The goal's health at creation is stored in the command, and both closures here reset the
        // goal to it. Repeating or reverting the step therefore restores the same health.
        WaveCommand command = new WaveCommand(repository.LevelDataVO.GoalVO.health.Value);
        command.redo = () =>
        {
            Debug.Log("Redo: UnitToWave");
            repository.FrameUpdaterVO.InitializeWhenWaveStateStarts();
            // Integer division counts completed passes through the original waves. For example,
            // waveNumber 7 with 3 original waves gives loops 2, which ModifyHP receives along with
            // the endless gain value and rate.
            int loops = repository.LevelDataVO.waveNumber.Value / repository.LevelDataVO.OriginalWaves.Count;
            var originalEnemies = repository.LevelDataVO.GetCurrentOriginalWave().EnemyInformationVOs;
            originalEnemies.ForEach(e => 
                e.ModifyHP(loops, repository.LevelDataVO.endlessHealthGainValue, repository.LevelDataVO.endlessHealthGainRate));
            repository.EnemiesVO.currentEnemyInformations.Clear();
            originalEnemies.ForEach(e => repository.EnemiesVO.currentEnemyInformations.Add(e));
            repository.LevelDataVO.GoalVO.SetHealth(command.health);
            repository.GameStateVO.gameState.Value = GameState.Wave;
            SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.WaveStart);
        };
        command.undo = () =>
        {
            Debug.Log("Undo: UnitToWave");
            // Unit is set before the enemies are cleared, so the removals fail the Wave filter and
            // do not call NextCommand again.
            repository.GameStateVO.gameState.Value = GameState.Unit;
            repository.LevelDataVO.GoalVO.SetHealth(command.health);
            RefreshEnemies();
            repository.ProjectilesVO.DeregisterAll();
        };
        command.SetRepeatRedo(true);
        return command;
    }

    private WaveCommand CreateWaveCommandWaveToUnit()
    {
        WaveCommand command = new WaveCommand(repository.LevelDataVO.GoalVO.health.Value);
        command.redo = () =>
        {
            Debug.Log("Redo: WaveToUnit");
            repository.LevelDataVO.GoalVO.SetHealth(command.health);
            repository.LevelDataVO.waveNumber.Value ++;
            // The state leaves Wave before RefreshEnemies, so the removals do not start another
            // transition.
            repository.GameStateVO.gameState.Value = GameState.Unit;
            RefreshEnemies();
            repository.ProjectilesVO.DeregisterAll();
        };
        command.undo = () =>
        {
            Debug.Log("Undo: WaveToUnit");
            repository.LevelDataVO.GoalVO.SetHealth(command.health);
            repository.FrameUpdaterVO.InitializeWhenWaveStateStarts();
            repository.LevelDataVO.waveNumber.Value--;
            repository.GameStateVO.gameState.Value = GameState.Wave;
        };
        command.SetRepeatUndo(true);
        return command;
    }

    private WaveCommand CreateWaveCommandWaveToFail()
    {
        WaveCommand command = new WaveCommand(repository.LevelDataVO.GoalVO.health.Value);
        command.redo = () =>
        {
            Debug.Log("Redo: WaveToFail");
            // Fail comes first, so clearing the enemies below does not end the wave a second time.
            repository.GameStateVO.gameState.Value = GameState.Fail;
            RefreshEnemies();
            repository.ProjectilesVO.DeregisterAll();
        };
        command.undo = () =>
        {
            Debug.Log("Undo: WaveToFail");
            // Redo of a fail leaves the goal's health as it is. Undo resets it to the value
            // captured when the goal died.
            repository.LevelDataVO.GoalVO.SetHealth(command.health);
            repository.FrameUpdaterVO.InitializeWhenWaveStateStarts();
            repository.GameStateVO.gameState.Value = GameState.Wave;
        };
        command.SetRepeatUndo(true);
        return command;
    }

    private WaveCommand CreateWaveCommandWaveToClear()
    {
        WaveCommand command = new WaveCommand(repository.LevelDataVO.GoalVO.health.Value);
        command.redo = () =>
        {
            Debug.Log("Redo: WaveToClear");
            RefreshEnemies();
            // Clearing sends false to the icon spawn subject, while entering Unit elsewhere sends
            // true.
            repository.EnemyIconsVO.spawnSubject.OnNext(false);
            repository.ProjectilesVO.DeregisterAll();
            repository.LevelDataVO.GoalVO.SetHealth(command.health);
            repository.GameStateVO.gameState.Value = GameState.Clear;
        };
        command.undo = () =>
        {
            Debug.Log("Undo: WaveToClear");
            repository.LevelDataVO.GoalVO.SetHealth(command.health);
            repository.FrameUpdaterVO.InitializeWhenWaveStateStarts();
            repository.GameStateVO.gameState.Value = GameState.Wave;
        };
        command.SetRepeatUndo(true);
        return command;
    }

    private void SetButtonColors()
    {
        repository.GameStateVO.gameState
            .Subscribe(s => 
            {
                // This is re-evaluated on every state emission. The button uses the shared active
                // color only in Unit state and gray otherwise.
                levelView.waveStartButtonImage.color = s == GameState.Unit ? SingletonMonoBehaviour<MyUtility>.Instance.GetButtonActiveColor() : Color.gray;
            })
            .AddTo(levelView);
    }
}
