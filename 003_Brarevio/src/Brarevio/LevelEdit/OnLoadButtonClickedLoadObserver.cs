/*
 * When the load button is clicked, it reads level data from the local data directory. It opens the
 * level if the data is valid, and otherwise plays a cancel sound.
 */
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    class OnLoadButtonClickedLoadObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel loadButton)
        {
            loadButton.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    LevelData levelData = new LevelDataFileLoader().Load(MySteamUtil.GetDirectory(DataDirectory.Local));
                    // The mode object is created from the loaded game mode before validation, at
                    // index 0.
                    GameModeVO vo = GameModeVOCreator.Create(levelData.gameMode, 0);
                    // Invalid data never reaches the scene loader.
                    if (levelData.IsValid())
                    {
                        new SceneLoaderByLevelData().LoadScene(levelData, vo, 0.5f, null);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel, 0f, false);
                    }
                }
                ).AddTo(loadButton);
        }
    }
}
