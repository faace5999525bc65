/*
 * Singleton that keeps one hidden template view per playable UnitType and hands out active copies.
 * Initialize loads each type's part data and builds the view with that type's palette from
 * PaletteHolder. It stores the view through SetUnitView, and CloneUnitView later instantiates
 * copies from the stored template.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UnitHolder : SingletonMonoBehaviour<UnitHolder>
{
    public Dictionary<UnitType, RuntimeAnimatorController> animators = new Dictionary<UnitType, RuntimeAnimatorController>();

    private Dictionary<UnitType, VEUnitView> unitViews = new Dictionary<UnitType, VEUnitView>();

    public void SetUnitView(UnitType unitType, VEUnitView unit)
    {
        if (unitViews.ContainsKey(unitType) && (unitViews[unitType].gameObject != null))
        {
            Destroy(unitViews[unitType].gameObject);
        }
        unitViews[unitType] = unit;
        unit.transform.SetParent(transform);
        // Templates stay inactive under this object. The animators dictionary must hold an entry
        // for the type, or the lookup below throws.
        unit.gameObject.SetActive(false);
        unit.animator.runtimeAnimatorController = animators[unitType];
    }

    public VEUnitView CloneUnitView(UnitType unitType)
    {
        var unitView = Instantiate(unitViews[unitType]);
        // A copy of an inactive template starts inactive, so it is switched on here.
        unitView.gameObject.SetActive(true);
        return unitView;
    }

    public void Initialize()
    {
        // The types after GreenItako come from MasterData; they are not playable and have no voxel data.
        ((UnitType[])Enum.GetValues(typeof(UnitType))).Where(t => t <= UnitType.GreenItako).ToList().ForEach(t =>
        {
            var partVOs = new VEPartVOs();
            partVOs.Initialize();
            partVOs.PartVOs.Values.ToList().ForEach(vo =>
            {
                // Each part object is handed to a fresh loader together with the unit type.
                new VEPartVOIOManager().LoadSteamLocalOrBuiltIn(t, vo);
            });
            // PaletteHolder must be initialized first, or this lookup finds no palette.
            var colorPalette = PaletteHolder.Instance.unitPalettes[t];
            var view = new VEUnitCreator().CreateUnit(partVOs, colorPalette);
            SetUnitView(t, view);
        });
    }
}
