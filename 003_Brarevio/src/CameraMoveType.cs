/// <summary>
/// Camera movement schemes: one for levels, one for voxel editing.
/// </summary>
public enum CameraMoveType {
    Level, VoxelEdit
}
