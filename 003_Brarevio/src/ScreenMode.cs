/// <summary>
/// Screen modes: full screen or windowed.
/// </summary>
public enum ScreenMode
{
    FullScreen,
    Windowed,
}
