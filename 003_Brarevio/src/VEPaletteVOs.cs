/*
 * Tracks the selected palette slot. The index is shared with voxel editing, which reads it when
 * painting and sets it on an Alt-click pick.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class VEPaletteVOs
{
    public IntReactiveProperty index = new IntReactiveProperty(0);
    public List<VEPaletteVO> PaletteVOs = new List<VEPaletteVO>();

    public Material GetSelectedMaterial(UnitType unitType)
    {
        // The material comes from the PaletteHolder singleton by unit type and index, not from
        // PaletteVOs.
        return SingletonMonoBehaviour<PaletteHolder>.Instance.GetMaterial(unitType, index.Value);
    }

    public VEPaletteVO GetSelectedPaletteVO()
    {
        // Throws if index is outside PaletteVOs, which starts empty.
        return PaletteVOs[index.Value];
    }

    Color GetRGBColor(VEPaletteVO paletteVO)
    {
        return Color.HSVToRGB(paletteVO.hue.Value, paletteVO.saturation.Value, paletteVO.value.Value);
    }
}
