/*
 * A list of chosen unit types that ToggleUnitType grows or shrinks.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.AI;

public class UnitTypesVO
{
    public List<UnitType> UnitTypes { get; set; } = new List<UnitType>();

    public void ToggleUnitType(UnitType type)
    {
        if (!UnitTypes.Contains(type))
        {
            UnitTypes.Add(type);
        }
        else if (1 < UnitTypes.Count)
        {
            // Removal happens only while two or more types remain, so toggling the last one leaves
            // it in place.
            UnitTypes.Remove(type);
        }
    }
}
