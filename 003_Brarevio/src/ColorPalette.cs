/*
 * A unit type's palette: Initialize finds the palette for its unitType through
 * ColorPaletteIOManager, then takes the loaded palette's unitType and its materials list itself
 * rather than a copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorPalette
{
    public UnitType unitType;
    public List<Material> materials = new List<Material>();

    public void Initialize(UnitType unitType)
    {
        this.unitType = unitType;
        materials = new List<Material>();
        ColorPalette loadedPalette = new ColorPaletteIOManager().LoadSteamLocalOrBuiltIn(this);
        ReplaceValues(loadedPalette);
    }

    public void ReplaceValues(ColorPalette palette)
    {
        unitType = palette.unitType;
        materials = palette.materials;
    }
}
