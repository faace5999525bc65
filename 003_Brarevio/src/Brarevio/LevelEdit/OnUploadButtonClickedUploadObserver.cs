/*
 * Forwards each click of the upload button to the upload UI's upload handler, for as long as the
 * button exists.
 */
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnUploadButtonClickedUploadObserver
    {
        internal static void Observe(DeprecatedGraphicViewModel uploadButton, LevelDataVO levelDataVO, MySteamWorkshopItemUploadScript mySteamWorkshopItemUploadScript)
        {
            uploadButton
                .GetFlagOrInitialize(GraphicViewState.MouseClicked)
                .Where(b => b)
                .Subscribe(_ => mySteamWorkshopItemUploadScript.steamWorkshopUIUpload.OnUploadButtonClick())
                .AddTo(uploadButton);
        }
    }
}
