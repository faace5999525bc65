/// <summary>
/// Screen resolution choices with explicit values 0 and 1.
/// </summary>
public enum ResolutionType
{
    _1280x720 = 0,
    _1980x1080 = 1
}
