/*
 * A placed unit's transform data, its unit type and a reactive removed flag starting false.
 */
using UniRx;
using UnityEngine;
using UnityEngine.Rendering;

public class UnitVO : IVO
{
    public TransformVO transformVO;
    public UnitType unitType;
    public BoolReactiveProperty isRemoved = new BoolReactiveProperty(false);
}
