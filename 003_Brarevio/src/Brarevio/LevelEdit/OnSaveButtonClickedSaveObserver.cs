/*
 * On a save click, converts the shared level data object into a LevelData and writes it to the
 * local data directory.
 */
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnSaveButtonClickedSaveObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel saveButton, LevelDataVO levelDataVO)
        {
            // Triggered on every left click; the subscription lives as long as
            // the button.
            saveButton
                .GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ =>
                {
                    var levelData = LevelData.FromLevelDataVO(levelDataVO);
                    // The mode is overwritten after conversion, so a level saved from the editor
                    // is always stored in editor mode, whatever mode the data held.
                    levelData.gameMode = GameMode.LevelEditor;
                    new LevelDataFileLoader().Save(MySteamUtil.GetDirectory(DataDirectory.Local), levelData);
                })
                .AddTo(saveButton);
        }
    }
}
