/*
 * When the level select button is clicked, it loads the level select scene.
 */
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    class OnLevelSelectButtonClickedLoadLevelSelectSceneObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel levelSelectButton)
        {
            levelSelectButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    // Only gameMode is set, so the scene chosen depends on that field alone.
                    LevelData data = new LevelData
                    {
                        gameMode = GameMode.LevelSelect
                    };
                    new SceneLoaderByLevelData()
                        .LoadScene(data, null, 0.5f, null);
                }
                ).AddTo(levelSelectButton);
        }
    }
}
