/// <summary>
/// Level editor modes: terrain, upload, route, settings, enemy and unit.
/// </summary>
public enum LevelEditMode
{
    Terrain,
    Upload,
    Route,
    Settings,
    Enemy,
    Unit,
}
