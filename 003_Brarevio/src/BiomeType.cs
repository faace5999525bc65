/// <summary>
/// Biome kinds, with None at 0 so the default value is None.
/// </summary>
public enum BiomeType
{
    None,
    Beach,
    River,
    Cave,
}
