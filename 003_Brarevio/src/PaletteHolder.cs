using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Holds one ColorPalette per UnitType. Palette materials are edited in place by the palette
/// editor.
/// </summary>
public class PaletteHolder : SingletonMonoBehaviour<PaletteHolder>
{
    public Dictionary<UnitType, ColorPalette> unitPalettes = new Dictionary<UnitType, ColorPalette>();

    /// <summary>
    /// Must run before GetMaterial or UnitHolder.Initialize, because both index this dictionary.
    /// </summary>
    public void Initialize()
    {
        // The types after GreenItako come from MasterData; they are not playable and have no palette.
        ((UnitType[])Enum.GetValues(typeof(UnitType))).Where(t => t <= UnitType.GreenItako).ToList().ForEach(t =>
        {
            var palette = new ColorPalette();
            palette.Initialize(t);
            unitPalettes[t] = palette;
        });
    }

    public Material GetMaterial(UnitType unitType, int index)
    {
        // Throws if the type has no palette yet or if the index is outside the palette's
        // materials.
        return unitPalettes[unitType].materials[index];
    }
}
