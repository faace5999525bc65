/*
 * Shared unit state for the voxel editor: selectors for unit and animation type, plus flags that
 * request showing, destroying, animation playback or recreation of the body.
 */
using UniRx;
using UnityEngine;

public class VEUnitVO
{
    public EnumSelector<UnitType> unitTypeSelector = new EnumSelector<UnitType>();
    public EnumSelector<VEAnimationType> animationTypeSelector = new EnumSelector<VEAnimationType>();
    /// <summary>
    /// true:表示、false:非表示
    /// </summary>
    public BoolReactiveProperty isShown = new BoolReactiveProperty();
    public BoolReactiveProperty isDestroy = new BoolReactiveProperty();
    public BoolReactiveProperty isPlayAnimation = new BoolReactiveProperty();
    public BoolReactiveProperty isRecreate = new BoolReactiveProperty();
}
