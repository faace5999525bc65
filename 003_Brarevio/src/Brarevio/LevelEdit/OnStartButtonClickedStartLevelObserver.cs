/*
 * On a start click, converts the shared level data object into a LevelData. If the data is valid,
 * it maps editor mode to challenge mode, records the wave number and mode in the transferer, and
 * loads the level's scene. If the data is invalid, the click does nothing.
 */
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnStartButtonClickedStartLevelObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel startButton, LevelDataVO levelDataVO, LevelEditTransferer transferer)
        {
            startButton
                .GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    var levelData = LevelData.FromLevelDataVO(levelDataVO);

                    if (levelData.IsValid())
                    {
                        // Only editor mode is remapped. Any other mode passes through unchanged
                        // and also picks the game mode object created below.
                        if (levelData.gameMode == GameMode.LevelEditor)
                        {
                            levelData.gameMode = GameMode.LevelEditChallenge;
                        }

                        // A missing transferer is created once and kept in the captured parameter,
                        // so later clicks reuse the same instance.
                        if (transferer == null)
                        {
                            transferer = new LevelEditTransferer();
                        }

                        transferer.SetWaveNumber(levelDataVO.waveNumber.Value);
                        transferer.SetGameMode(levelData.gameMode);

                        new SceneLoaderByLevelData()
                            .LoadScene(levelData, GameModeVOCreator.Create(levelData.gameMode, 0), 0.5f, transferer);
                    }
                })
                .AddTo(startButton);
        }
    }
}
