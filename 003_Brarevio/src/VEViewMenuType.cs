/// <summary>
/// Menu views: main, part and settings.
/// </summary>
public enum VEViewMenuType
{
    Main,Part,Settings
}
