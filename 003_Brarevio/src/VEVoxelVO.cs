/*
 * One voxel's grid position and palette colour index, with reactive shown and removed flags
 * starting true and false.
 */
using UniRx;
using UnityEngine;

[System.Serializable]
public class VEVoxelVO
{
    public BoolReactiveProperty IsShown { get; private set; } = new BoolReactiveProperty(true);
    public Vector3 position;
    public int colorNumber;
    public BoolReactiveProperty IsRemoved { get; private set; } = new BoolReactiveProperty(false);
}
