/// <summary>
/// Equipment that a unit can carry.
/// </summary>
public enum UnitEquipmentType
{
    EquipmentGrab,
    EquipmentSpecialStar,
}
