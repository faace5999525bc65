/*
 * Holds the light's yaw angle in degrees as a reactive value.
 */
using UniRx;

public class VELightVO
{
    public FloatReactiveProperty angle = new FloatReactiveProperty();
}
