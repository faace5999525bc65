/*
 * Wires each terrain button so that a click selects that terrain type for the placement cursor and
 * switches eraser mode off.
 */
using System.Collections.Generic;
using System.Linq;
using DalriVia.View;
using UniRx;
using UnityEngine;

namespace Brarevio.LevelEdit
{
    internal class OnTerrainButtonClickedSetTerrainCursorObserver
    {
        internal static void Observe(Dictionary<EditableTerrainType, DeprecatedGraphicViewModel> terrainButtons, LevelEditCursorVO cursorVO)
        {
            var observer = new GameObject("Observer");

            terrainButtons.ToList().ForEach(kvp =>
            {
                kvp.Value
                    .GetFlagOrInitialize(GraphicViewState.MouseClicked)
                    .Where(b => b)
                    .Subscribe(_ =>
                    {
                        // The forced notify fires even when the same type is clicked again, so
                        // subscribers such as the cursor preview rebuild even though the value has
                        // not changed.
                        cursorVO.terrainType.SetValueAndForceNotify(kvp.Key);
                        cursorVO.isEraser.Value = false;
                    })
                    .AddTo(observer);
            });
        }
    }
}
