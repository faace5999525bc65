/*
 * Reactive collection of units. GetUnitsResourceTypes lists each unit's resource colour, one entry
 * per unit, for ResourcesVO's remaining-resource counts.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.AI;

public class UnitsVO : AbstractReactiveStack<Unit>
{
    private ReactiveCollection<Unit> units = new ReactiveCollection<Unit>();

    public override ReactiveCollection<Unit> GetReactiveCollection()
    {
        return units;
    }

    public List<ResourceType> GetUnitsResourceTypes()
    {
        return units.Select(u => u.GetResourceType()).ToList();
    }
}
