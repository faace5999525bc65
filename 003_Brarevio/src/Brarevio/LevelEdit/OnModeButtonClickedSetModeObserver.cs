/*
 * Wires each mode button so that a click sets the selected mode to that button's key, and every
 * observer of the mode property then reacts.
 */
using System.Collections.Generic;
using System.Linq;
using DalriVia.View;
using UniRx;

namespace Brarevio.LevelEdit
{
    internal class OnModeButtonClickedSetModeObserver
    {
        internal static void Observe(Dictionary<KFLevelEditUIMode, DeprecatedGraphicViewModel> menuButtons, ReactiveProperty<KFLevelEditUIMode> selectingMenu)
        {
            menuButtons.ToList().ForEach(kvp =>
            {
                // Only true click flags pass, and each subscription ends with its own button.
                kvp.Value
                    .GetFlagOrInitialize(GraphicViewState.MouseClicked)
                    .Where(b => b)
                    .Subscribe(_ => selectingMenu.Value = kvp.Key)
                    .AddTo(kvp.Value);
            });
        }
    }
}
