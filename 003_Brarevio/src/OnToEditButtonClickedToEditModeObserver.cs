/*
 * Shows the edit button and, on a left click, hands the current wave and the LevelEditor mode to
 * the transferer. It then loads a scene from the current level data with a LevelEditModeVO,
 * passing that same transferer.
 */
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

internal class OnToEditButtonClickedToEditModeObserver
{
    internal static void Observe(LevelDataVO levelDataVO, Graphic toEditButton, LevelEditTransferer transferer)
    {
        toEditButton.gameObject.SetActive(true);
        toEditButton.OnPointerClickAsObservable()
        .Where(_ => Input.GetMouseButtonUp(0))
        .Subscribe(_ =>
        {
            var gameMode = levelDataVO.GameMode;
            int waveNumber = levelDataVO.waveNumber.Value;
            // In LevelEditEndless the wave is reset, so wave 7 is passed as 0; other modes keep
            // their wave.
            if (gameMode == GameMode.LevelEditEndless)
            {
                waveNumber = 0;
            }
            transferer.SetWaveNumber(waveNumber);
            transferer.SetGameMode(GameMode.LevelEditor);
            GameModeVO vo = new LevelEditModeVO();
            new SceneLoaderByLevelData()
            .LoadScene(LevelData.FromLevelDataVO(levelDataVO), vo, 0.5f, transferer);
        })
        .AddTo(toEditButton);
    }
}
