using DG.Tweening;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class VESettingsViewUseCase
{
    public void Initialize(VEView view)
    {
        // Polls every frame for Escape and returns to the level scene with a 0.5 second value;
        // each press starts a new load.
        Observable.EveryUpdate()
            .Where(_ => Input.GetKeyDown(KeyCode.Escape))
            .Subscribe(_ =>
            {
                new SceneLoaderByLevelData().LoadScene(null, null, 0.5f, null);
            })
            .AddTo(view);
    }
}
