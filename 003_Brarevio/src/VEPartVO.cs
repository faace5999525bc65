/*
 * Holds one body part's voxels plus its type, parent part type and joint position. Voxels live in
 * a ReactiveCollection so that adds and removes can be observed. The add and clear methods here
 * change it one item at a time, so observers see each change.
 */
using System.Linq;
using UniRx;
using UnityEngine;

public class VEPartVO
{
    public VEPartType partType;
    public VEPartType parentPartType;
    public Vector3 jointPosition;
    public ReactiveCollection<VEVoxelVO> voxelVOs = new ReactiveCollection<VEVoxelVO>();

    public void TryAdd(VEVoxelVO voxelVO)
    {
        // A voxel within 0.1 of an existing one counts as a duplicate and is dropped, so adjacent
        // voxels one unit apart are both kept.
        if (voxelVOs.Any(vo => Vector3.Distance(vo.position, voxelVO.position) < 0.1f))
        {
            return;
        }

        voxelVOs.Add(voxelVO);
    }

    public void ReplaceValues(VEPartVO other)
    {
        // Old voxels go first; re-adding through TryAdd also drops duplicates within the incoming
        // list.
        ClearVoxelVOs();

        partType = other.partType;
        parentPartType = other.parentPartType;
        jointPosition = other.jointPosition;
        other.voxelVOs.ToList().ForEach(v => TryAdd(v));
    }

    public void ClearVoxelVOs()
    {
        // Removes one item at a time instead of clearing, so each removal raises its own remove
        // notification.
        while (voxelVOs.Count > 0)
        {
            voxelVOs.RemoveAt(0);
        }
    }

    public bool IsOption()
    {
        switch (partType)
        {
            case VEPartType.Spine:
            case VEPartType.Head:
            case VEPartType.LeftArm:
            case VEPartType.RightArm:
            case VEPartType.LeftLeg:
            case VEPartType.RightLeg:
                return false;
            case VEPartType.Option0:
            case VEPartType.Option1:
            case VEPartType.Option2:
            case VEPartType.Option3:
            case VEPartType.Option4:
            case VEPartType.Option5:
            case VEPartType.Option6:
            case VEPartType.Option7:
            case VEPartType.Option8:
            case VEPartType.Option9:
                return true;
        }

        // Reached only for a part type not listed above.
        Debug.Log("Unexpected Case");
        return false;
    }
}
