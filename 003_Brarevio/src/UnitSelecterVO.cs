/*
 * Holds the selected unit type reactively, starting with BlueKiritan.
 */
using UnityEngine;
using UniRx;

public class UnitSelecterVO
{
    public ReactiveProperty<UnitType> currentType = new ReactiveProperty<UnitType>(UnitType.BlueKiritan);
    private int index = 0;
}
