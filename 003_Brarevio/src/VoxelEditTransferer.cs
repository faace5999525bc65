/// <summary>
/// Carries the unit type to edit into the voxel editor.
/// </summary>
public class VoxelEditTransferer
{
    public UnitType unitType;
}
