/*
 * Switches the level edit mode to the mode of whichever mode button is clicked.
 */
using DalriVia.View;
using UniRx;
using System.Collections.Generic;
using System.Linq;

namespace Brarevio.LevelEdit
{
    class OnModeButtonsClickedSetModeObserver
    {
        internal static void Observe(Dictionary<LevelEditMode, DeprecatedGraphicViewModel> modeButtons, ReactiveProperty<LevelEditMode> levelEditorMode)
        {
            modeButtons.ToList().ForEach(kvp =>
            {
                kvp.Value.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                    .Where(b => b)
                    .Subscribe(_ => levelEditorMode.SetValueAndForceNotify(kvp.Key))
                    .AddTo(kvp.Value);
            });
        }
    }
}
