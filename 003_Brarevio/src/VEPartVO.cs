using System.Linq;
using UniRx;
using UnityEngine;

/// <summary>
/// One editable body part or attachment with its voxels, in voxel grid units.
/// </summary>
public class VEPartVO
{
    public VEPartType partType;
    public VEPartType parentPartType;
    public Vector3 jointPosition;
    public ReactiveCollection<VEVoxelVO> voxelVOs = new ReactiveCollection<VEVoxelVO>();

    /// <summary>
    /// Positions closer than 0.1 count as the same cell, so a voxel already occupying a spot is
    /// never duplicated.
    /// </summary>
    public void TryAdd(VEVoxelVO voxelVO)
    {
        if (voxelVOs.Any(vo => Vector3.Distance(vo.position, voxelVO.position) < 0.1f))
        {
            return;
        }

        voxelVOs.Add(voxelVO);
    }

    public void ReplaceValues(VEPartVO other)
    {
        // Clearing removes items one by one so each removal raises ObserveRemove and destroys the
        // voxel's mesh.
        ClearVoxelVOs();

        partType = other.partType;
        parentPartType = other.parentPartType;
        jointPosition = other.jointPosition;
        // Added through TryAdd so ObserveAdd builds meshes and duplicate positions in the source
        // are dropped.
        other.voxelVOs.ToList().ForEach(v => TryAdd(v));
    }

    public void ClearVoxelVOs()
    {
        // Removing from index 0 repeatedly, rather than Clear, raises a remove event per voxel.
        while (voxelVOs.Count > 0)
        {
            voxelVOs.RemoveAt(0);
        }
    }

    /// <summary>
    /// True for attachments, false for core body parts; any other type logs and returns false.
    /// </summary>
    public bool IsOption()
    {
        switch (partType)
        {
            case VEPartType.Body:
            case VEPartType.Head:
            case VEPartType.UpperArmL:
            case VEPartType.UpperArmR:
            case VEPartType.LowerArmL:
            case VEPartType.LowerArmR:
            case VEPartType.UpperLegL:
            case VEPartType.UpperLegR:
            case VEPartType.LowerLegL:
            case VEPartType.LowerLegR:
                return false;
            case VEPartType.HelmetOption:
            case VEPartType.ClothesOption:
            case VEPartType.LowerClothesOption:
            case VEPartType.GlovesLOption:
            case VEPartType.GlovesROption:
            case VEPartType.ShoesLOption:
            case VEPartType.ShoesROption:
            case VEPartType.BackpackOption:
            case VEPartType.GunOption:
            case VEPartType.AccesaolyOprion:
                return true;
        }

        Debug.Log("Unexpected Case");
        return false;
    }
}
