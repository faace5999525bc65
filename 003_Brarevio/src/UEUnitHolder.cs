/*
 * A scene-wide holder, reached through its singleton base, that creates new unit views from a
 * serialized empty-unit prefab.
 */
using System.Collections.Generic;
using UnityEngine;

public class UEUnitHolder : SingletonMonoBehaviour<UEUnitHolder>
{
    [SerializeField] private UEUnitView emptyUnit;
    [SerializeField] private Dictionary<UnitType, UEUnitView> units = new Dictionary<UnitType, UEUnitView>();

    private void Awake()
    {
        base.Awake();
    }

    /// <summary>
    /// Returns a new, unparented copy of the prefab each time it is called.
    /// </summary>
    public UEUnitView InstantiateEmpty()
    {
        return Instantiate(emptyUnit);
    }
}
