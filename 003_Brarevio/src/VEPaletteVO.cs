/*
 * Stores one palette colour as reactive hue, saturation and value floats.
 */
using UniRx;

public class VEPaletteVO
{
    public FloatReactiveProperty hue = new FloatReactiveProperty();
    public FloatReactiveProperty saturation = new FloatReactiveProperty();
    public FloatReactiveProperty value = new FloatReactiveProperty();
}
