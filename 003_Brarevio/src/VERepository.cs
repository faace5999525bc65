/*
 * Owns the single set of value objects the voxel editor shares; the controller hands them to the
 * use cases.
 */
using UnityEngine;

public class VERepository
{
    public CameraVO CameraVO { get; private set; } = new CameraVO()
    {
        cameraType = CameraMoveType.VoxelEdit
    };
    public VECommandStackVO CommandExecuter { get; private set; } = new VECommandStackVO();
    public VEUnitVO UnitVO { get; private set; } = new VEUnitVO();
    public VEPartVOs PartVOs { get; private set; } = new VEPartVOs();
    public VEStateVO StateVO { get; private set; } = new VEStateVO();
    public VEPaletteVOs PaletteVOs { get; private set; } = new VEPaletteVOs();
    public VELightVO LightVO { get; private set; } = new VELightVO();

    public VERepository()
    {
        // Part entries are created at construction, so use cases can iterate them immediately.
        PartVOs.Initialize();
    }
}
