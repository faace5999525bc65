/*
 * Wires each unit button's click to the available unit set and the editor cursor. Clicking the
 * cursor's current unit, or a unit not in the set, toggles it; clicking an available non-current
 * unit only selects it.
 */
using System.Collections.Generic;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using System.Linq;
using DalriVia.View;

public class OnUnitButtonClickedSetUnitTypeObserver
{
    public static void Observe(Dictionary<UnitType, DeprecatedGraphicViewModel> buttons, 
        UnitTypesVO availableUnits, LevelEditCursorVO cursorVO)
    {

        // This empty scene object owns every button subscription, which ends only if it is
        // destroyed.
        var gameObject = new GameObject("Observer");

        foreach (var kvp in buttons)
        {
            kvp.Value.GetFlagOrInitialize(GraphicViewState.MouseClicked)
            .Where(b => b)
            .Subscribe(_ =>
            {
                var unitTypeToToggle = kvp.Key;
                if (cursorVO.unitType.Value == unitTypeToToggle || !availableUnits.UnitTypes.Contains(unitTypeToToggle))
                {
                    availableUnits.ToggleUnitType(unitTypeToToggle);
                }
                // If the type is in the set after toggling, the cursor selects it with forced
                // notify.
                if (availableUnits.UnitTypes.Contains(unitTypeToToggle))
                {
                    cursorVO.unitType.SetValueAndForceNotify(unitTypeToToggle);
                    return;
                }
                // Otherwise the cursor falls back to the lowest-valued available type; First
                // throws if no type remains available.
                var unitTypeToChange = availableUnits.UnitTypes.OrderBy(ty => (int)ty).First();
                cursorVO.unitType.SetValueAndForceNotify(unitTypeToChange);
            })
            .AddTo(gameObject);
        }
    }
}
