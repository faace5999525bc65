using DG.Tweening;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class VESettingsViewUseCase
{
    public void Initialize(VEView view)
    {
        // Polls every frame for Escape and returns to level select after 0.5 seconds; each press
        // starts a new load.
        Observable.EveryUpdate()
            .Where(_ => Input.GetKeyDown(KeyCode.Escape))
            .Subscribe(_ =>
            {
                new SceneLoaderByLevelData().LoadScene(new LevelData() { gameMode = GameMode.LevelSelect }, GameModeVOCreator.Create(GameMode.LevelSelect), 0.5f, null);
            })
            .AddTo(view);
    }
}
