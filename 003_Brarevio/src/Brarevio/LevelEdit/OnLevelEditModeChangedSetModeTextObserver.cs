/*
 * Shows the localized name of the current level edit mode in a text label, and updates it whenever
 * the mode changes.
 */
using MelroBex;
using TMPro;
using UniRx;

namespace Brarevio.LevelEdit
{
    class OnLevelEditModeChangedSetModeTextObserver
    {
        internal static void Observe(ReactiveProperty<LevelEditMode> levelEditorMode, TextMeshProUGUI modeText)
        {
            levelEditorMode.Subscribe(m =>
            {
                LocalizeTextUseCase.SetTextAndTranslationKey(modeText.GetComponent<DalriVia.TextViewModel>(),
                        MasterData.levelEditMode[m]);
            });
        }
    }
}
