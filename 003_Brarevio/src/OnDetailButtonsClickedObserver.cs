/*
 * Wires the two detail buttons. Restart reloads the scene from the same level data and game mode.
 * Level select loads from a new LevelData whose gameMode is set to LevelSelect, passing the same
 * game mode object along.
 */
using DalriVia.View;

public class OnDetailButtonsClickedObserver : ILevelUseCase
{
    public void Initialize(LevelData levelData, GameModeVO gameModeVO)
    {
        LevelView levelView = this.GetView();
        ILevelRepository repository = this.GetLevelRepository();

        ICommonRepository commonRepository = this.GetCommonRepository();
        levelView.detailRestartButton.del = () =>
        {
            new SceneLoaderByLevelData().LoadScene(levelData, gameModeVO);
        };
        levelView.detailLevelSelectButton.del = () =>
        {
            LevelData dataToLoadSceneLevelSelect = new LevelData();
            dataToLoadSceneLevelSelect.gameMode = GameMode.LevelSelect;
            new SceneLoaderByLevelData().LoadScene(dataToLoadSceneLevelSelect, gameModeVO);
        };
    }
}
