/*
 * Holds the voxel editor's shared UI state: open menu, selected part, brush type and edit type,
 * starting at Main and Attach.
 */
using UniRx;
using UnityEngine;

public class VEStateVO
{
    public ReactiveProperty<VEViewMenuType> selectedMenuType = new ReactiveProperty<VEViewMenuType>(VEViewMenuType.Main);
    public EnumSelector<VEPartType> partTypeSelector = new EnumSelector<VEPartType>();
    public ReactiveProperty<VEBrushType> brushType = new ReactiveProperty<VEBrushType>(VEBrushType.Attach);
    public EnumSelector<VEEditType> editTypeSelector = new EnumSelector<VEEditType>();
}
