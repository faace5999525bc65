/// <summary>
/// Data directory kinds: local, temporary, settings, voxel edits, color palettes and unit voxels.
/// </summary>
public enum DataDirectory
{
    Local,
    Temporary,
    Settings,
    VoxelEdit,
    ColorPalette,
    UnitVoxelDefault,
    UnitVoxelMods,
}
