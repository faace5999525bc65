/*
 * On a reset click, builds a new level in level-editor mode, loads it into the shared level data
 * object and reloads the scene with it.
 */
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnResetButtonClickedResetObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel resetButton, LevelDataVO levelDataVO)
        {
            // Fires on every left click, so every press discards the current
            // edit state.
            resetButton
                .GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    // Only gameMode is set, so every other field keeps what the constructor gives
                    // it.
                    var levelData = new LevelData
                    {
                        gameMode = GameMode.LevelEditor,
                    };
                    // The shared object is updated before the scene load starts, so it already
                    // holds the empty level.
                    levelDataVO.Initialize(levelData, 0);
                    new SceneLoaderByLevelData()
                        .LoadScene(levelData, new LevelEditModeVO(), 0.5f);
                })
                .AddTo(resetButton);
        }
    }
}
