/*
 * Lists unit types set in the Inspector, falling back to a one-element BlueKiritan list when
 * empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class AvailableUnit : MonoBehaviour
{
    public List<UnitType> unitTypes;

    public List<UnitType> GetUnitTypes()
    {
        if (unitTypes.Count == 0)
        {
            var types = new List<UnitType>();
            types.Add(UnitType.BlueKiritan);
            return types;
        }
        return unitTypes;
    }
}
