/// <summary>
/// Resource colors: blue, red, green and white.
/// </summary>
public enum ResourceType
{
    Blue,Red,Green,White
}
