/// <summary>
/// Level object kinds: ZundaMochi and its stable variant.
/// </summary>
public enum LevelObjectType
{
    ZundaMochi,
    ZundaMochiStable,
}
