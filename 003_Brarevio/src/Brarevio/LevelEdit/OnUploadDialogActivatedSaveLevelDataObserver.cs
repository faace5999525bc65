/*
 * Starts the upload dialog hidden. Each time it becomes enabled, it saves the current level to the
 * temporary data directory if the level is valid, and otherwise plays a cancel sound.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;

namespace Brarevio.LevelEdit
{
    internal class OnUploadDialogActivatedSaveLevelDataObserver
    {
        internal static void Observe(GameObject dialog, LevelDataVO levelDataVO)
        {
            dialog.SetActive(false);

            dialog
                .OnEnableAsObservable()
                .Subscribe(_ =>
                {
                    var levelData = LevelData.FromLevelDataVO(levelDataVO);
                    if (levelData.IsValid())
                    {
                        // This writes to the temporary directory, whereas the save button writes
                        // to the local one.
                        new LevelDataFileLoader().Save(MySteamUtil.GetDirectory(DataDirectory.Temporary), levelData);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel, 0f);
                    }
                })
                .AddTo(dialog);
        }
    }
}
