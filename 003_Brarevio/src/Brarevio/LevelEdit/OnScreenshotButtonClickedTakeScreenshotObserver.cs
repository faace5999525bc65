/*
 * Forwards each click of the screenshot button to the upload UI's screenshot handler, for as long
 * as the button exists.
 */
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnScreenshotButtonClickedTakeScreenshotObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel screenshotButton, MySteamWorkshopItemUploadScript mySteamWorkshopItemUploadScript)
        {
            screenshotButton
                .GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ => mySteamWorkshopItemUploadScript.steamWorkshopUIUpload.OnScreenshotButtonClick())
                .AddTo(screenshotButton);
        }
    }
}
