/// <summary>
/// How far a unit is enhanced.
/// </summary>
public enum UnitEnhancementType
{
    One,
}
