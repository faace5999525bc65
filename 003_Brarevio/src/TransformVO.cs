/*
 * Plain position, rotation and scale vectors, set by the constructor and writable afterwards.
 */
using UnityEngine;

public class TransformVO : IVO
{
    public Vector3 position;
    public Vector3 rotation;
    public Vector3 scale;

    public TransformVO(Vector3 position, Vector3 rotation, Vector3 scale)
    {
        this.position = position;
        this.rotation = rotation;
        this.scale = scale;
    }
}
