/*
 * Places built part meshes under the unit's joint objects and initializes the eyes for a unit
 * type.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

public class VEUnitView : SerializedMonoBehaviour
{
    [SerializeField] private Dictionary<VEPartType, GameObject> joints = new Dictionary<VEPartType, GameObject>();
    public UnitEyes eyes;
    public GameObject face;
    public Animator animator;
    public void SetPart(GameObject part, VEPartVO partVO)
    {
        // An option part gets a new joint object at jointPosition scaled by 1/16, parented under
        // its parent part type's joint. Other parts go straight under their own joint, so joints
        // must contain that key.
        if (partVO.IsOption())
        {
            var jointOption = new GameObject(partVO.partType.ToString());
            jointOption.transform.position = partVO.jointPosition / 16f;
            jointOption.transform.SetParent(joints[partVO.parentPartType].transform);
            part.transform.SetParent(jointOption.transform);

            // Shifts half a voxel up and forward at 1/16 scale, for example 0.5/16 = 0.03125
            // units.
            part.transform.position += Vector3.up * 0.5f / 16f;
            part.transform.position += Vector3.forward * 0.5f / 16f;
            part.transform.localScale = Vector3.one / 16f;
        }
        else
        {
            part.transform.localScale = Vector3.one / 16f;
            part.transform.SetParent(joints[partVO.partType].transform);

            part.transform.position += Vector3.up * 0.5f / 16f;
            part.transform.position += Vector3.forward * 0.5f / 16f;
        }
    }
    public void Initialize(UnitType unitType)
    {
        eyes.Initialize(unitType);
    }
}
