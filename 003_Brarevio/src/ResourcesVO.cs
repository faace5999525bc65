/*
 * Tracks a base amount of blue, red and green resource. It works out what is left by subtracting
 * one for each placed unit whose colour matches, and GetResourceType supplies each unit type's
 * colour.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using MelroBex.Model;

public class ResourcesVO : IVO
{
    public ResourceModel blueResource = new ResourceModel();
    public ResourceModel redResource = new ResourceModel();
    public ResourceModel greenResource = new ResourceModel();

    /// <summary>
    /// Sets each colour's base amount through its ResourceModel. Placed units are subtracted later,
    /// not here.
    /// </summary>
    public void SetBaseResource(int blue,int red,int green)
    {
        blueResource.SetBaseResource(blue);
        redResource.SetBaseResource(red);
        greenResource.SetBaseResource(green);
    }

    public int GetCurrentResource(UnitType unitType, List<ResourceType> currentUnitsTypes)
    {
        return GetCurrentResource(GetResourceType(unitType), currentUnitsTypes);
    }

    public int GetCurrentResource(ResourceType resourceType,List<ResourceType> currentUnitsTypes){
        // Each listed unit of this colour uses one. For example, base blue 5 with units [Blue,
        // Blue, Red] leaves 3. White, or any unmatched colour, yields 0.
        int existingUnitsNum = currentUnitsTypes.Where(u => u == resourceType).Count();
        int currentResource = 0;
        switch(resourceType){
            case ResourceType.Blue:
                currentResource = blueResource.BaseResource.Value - existingUnitsNum;
                break;
            case ResourceType.Red:
                currentResource = redResource.BaseResource.Value - existingUnitsNum;
                break;
            case ResourceType.Green:
                currentResource = greenResource.BaseResource.Value - existingUnitsNum;
                break;
            case ResourceType.White:
                break;
        }
        return currentResource;
    }

    public static ResourceType GetResourceType(UnitType unitType)
    {
        // Unit types not listed below fall back to Blue.
        ResourceType resourceType = ResourceType.Blue;
        switch (unitType)
        {
            case UnitType.BlueKiritan:
            case UnitType.BlueZunko:
            case UnitType.BlueItako:
                resourceType = ResourceType.Blue;
                break;
            case UnitType.RedKiritan:
            case UnitType.RedZunko:
            case UnitType.RedItako:
                resourceType = ResourceType.Red;
                break;
            case UnitType.GreenKiritan:
            case UnitType.GreenZunko:
            case UnitType.GreenItako:
                resourceType = ResourceType.Green;
                break;
        }

        return resourceType;
    }

    public bool IsResourceEmpty(List<ResourceType> currentUnitsTypes)
    {
        // Empty means exactly zero for all three colours, so a colour below zero does not count as
        // empty.
        bool blueResourceEmpty = GetCurrentResource(ResourceType.Blue,currentUnitsTypes) == 0;
        bool redResourceEmpty = GetCurrentResource(ResourceType.Red, currentUnitsTypes) == 0;
        bool greenResourceEmpty = GetCurrentResource(ResourceType.Green, currentUnitsTypes) == 0;

        return blueResourceEmpty && redResourceEmpty && greenResourceEmpty;
    }
}
