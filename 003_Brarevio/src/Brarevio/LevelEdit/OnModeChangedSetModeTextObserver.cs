/*
 * Shows the selected mode's enum name in the label, starting with the current value, until the
 * label is destroyed.
 */
using TMPro;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnModeChangedSetModeTextObserver
    {
        internal static void Observe(ReactiveProperty<KFLevelEditUIMode> selectingMenu, TextMeshProUGUI menuText)
        {
            selectingMenu
                .Subscribe(m => menuText.text = m.ToString())
                .AddTo(menuText);
        }
    }
}
