/*
 * A checkpoint position, raised by half a unit when the start-point offset flag is set.
 */
using UnityEngine;

public class CheckpointVO
{
    public Vector3 position;

    public CheckpointVO(Vector3 position, bool isStartPointPlaceOffset)
    {
        this.position = position;
        if (isStartPointPlaceOffset)
        {
            this.position += Vector3.up * 0.5f;
        }
    }
}
