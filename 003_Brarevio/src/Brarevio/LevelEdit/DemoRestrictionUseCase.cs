/*
 * Puts the level editor and level select screens into demo mode. InitializeLevelEditView hides the
 * save, load and upload-dialog buttons and shows the demo canvas. InitializeLevelSelectView shows
 * the demo notice once a demo player's highest cleared level reaches the demo cap.
 */
using DalriVia.View;
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.LevelEdit
{
    public class DemoRestrictionUseCase
    {
        public void InitializeLevelEditView(LevelEditorView view)
        {
            Debug.LogError("NotImplemented!!!!!!!!!!!!!!");
            view.saveButton.gameObject.SetActive(false);
            view.loadButton.gameObject.SetActive(false);
            view.showUploadDialogButtons.ForEach(b => {
                b.gameObject.SetActive(false);
            });

            view.demoCanvas.SetActive(true);
        }

        public void InitializeLevelSelectView(LevelSelectView view, GameDataManager gameDataManager, MySteamUserStatVO mySteamUserStat)
        {
            // Both conditions must hold. For example, with maxDemoChallengeLevel 5, a max cleared
            // level of 5 or more shows the notice, while 4 leaves it as this method found it.
            if (gameDataManager.isDemo && gameDataManager.maxDemoChallengeLevel <= mySteamUserStat.GetMaxClearedLevel())
            {
                view.demoInfo.SetActive(true);
            }
        }
    }
}
