/*
 * Serializable snapshot of a part. From copies the voxel collection into a List for saving, and To
 * rebuilds a reactive collection from it.
 */
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

[System.Serializable]
public class VEPartVOSaveData : SavableObject
{
    public VEPartType partType;
    public VEPartType parentPartType;
    public Vector3 jointPosition;
    public List<VEVoxelVO> voxelVOs = new List<VEVoxelVO>();

    /// <summary>
    /// Private, so outside code builds instances through From.
    /// </summary>
    VEPartVOSaveData() { }

    public static VEPartVOSaveData From(VEPartVO partVO)
    {
        return new VEPartVOSaveData()
        {
            partType = partVO.partType,
            parentPartType = partVO.parentPartType,
            jointPosition = partVO.jointPosition,
            voxelVOs = partVO.voxelVOs.ToList()
        };
    }

    public VEPartVO To()
    {
        // The result is a new part, not the live one; ReplaceValues copies its values into the
        // existing part.
        return new VEPartVO()
        {
            partType = partType,
            parentPartType = parentPartType,
            jointPosition = jointPosition,
            voxelVOs = voxelVOs.ToReactiveCollection()
        };
    }
}
