/*
 * Puts the cursor into eraser mode whenever any of the given buttons is clicked.
 */
using DalriVia.View;
using UniRx;
using System.Collections.Generic;

namespace Brarevio.LevelEdit
{
    class OnEraserButtonsClickedSetCursorVOAsEraserObserver
    {
        internal static void Observe(List<DeprecatedGraphicViewModel> eraserButtons, LevelEditCursorVO cursorVO)
        {
            eraserButtons.ForEach(e =>
            {
                // The cursor is never switched out of eraser mode here.
                e.GetFlagOrInitialize(GraphicViewState.MouseClicked)
                    .Where(b => b)
                    .Subscribe(_ => cursorVO.isEraser.Value = true).AddTo(e);
            });
        }
    }
}
